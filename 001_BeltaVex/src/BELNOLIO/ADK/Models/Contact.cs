/*
 * Maps contact records from AdkTables.Contact onto typed properties for fields 0 to 12, in field
 * order. The id is numeric and goes through AsDouble and SetAsDouble, while every other field is a
 * string read with AsString and written with SetAsString. A contact is linked to a customer only
 * by the text in field 3. No property validates or derives any value: each getter and setter
 * touches only its own field number.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Contacts. Sort order 191 keys on field 3, the customer number the contact belongs to.
    /// </summary>
    public class Contact : AdkModel
    {
        public Contact() : base(AdkTables.Contact)
        {
        }

        /// <summary>
        /// Id is a double, not an integer, so a caller that needs a whole number has to convert it;
        /// a value such as 17 comes back as 17.0.
        /// </summary>
        [Description("Id")]
        public double Id
        { // 0
            get { return AsDouble(0); }
            set { SetAsDouble(0, value); }
        }

        [Description("Namn")]
        public string Name
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        [Description("Signatur")]
        public string Sign
        { // 2
            get { return AsString(2); }
            set { SetAsString(2, value); }
        }

        /// <summary>
        /// Customer_number holds the owning customer's key as text, matching the string type of
        /// Customer.Customer_number.
        /// </summary>
        [Description("Kundnummer")]
        public string Customer_number
        { // 3
            get { return AsString(3); }
            set { SetAsString(3, value); }
        }

        [Description("Adress")]
        public string Mailing_address
        { // 4
            get { return AsString(4); }
            set { SetAsString(4, value); }
        }

        [Description("Adress 2")]
        public string Mailing_address2
        { // 5
            get { return AsString(5); }
            set { SetAsString(5, value); }
        }

        /// <summary>
        /// Address fields 4 to 8 are free strings shaped like those on Customer. Unlike Customer,
        /// there is no country name field here, only the country code in field 8.
        /// </summary>
        [Description("Postnummer")]
        public string Zip_code
        { // 6
            get { return AsString(6); }
            set { SetAsString(6, value); }
        }

        [Description("Ort")]
        public string City
        { // 7
            get { return AsString(7); }
            set { SetAsString(7, value); }
        }

        [Description("Landskod")]
        public string Code_of_country
        { // 8
            get { return AsString(8); }
            set { SetAsString(8, value); }
        }

        /// <summary>
        /// Three phone numbers sit in fields 9 to 11, followed by e-mail in field 12, the last
        /// field this model maps.
        /// </summary>
        [Description("Telefon")]
        public string Telephone
        { // 9
            get { return AsString(9); }
            set { SetAsString(9, value); }
        }

        [Description("Telefon 2")]
        public string Telephone2
        { // 10
            get { return AsString(10); }
            set { SetAsString(10, value); }
        }

        [Description("Mobiltelefon")]
        public string Mobile_phone
        { // 11
            get { return AsString(11); }
            set { SetAsString(11, value); }
        }

        [Description("E-post")]
        public string Email
        { // 12
            get { return AsString(12); }
            set { SetAsString(12, value); }
        }
    }
}
