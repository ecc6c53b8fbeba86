/*
 * Maps customer records from AdkTables.Customer onto ten string properties, fields 0 to 9 in
 * order, with each getter and setter sharing one field number. The customer number in field 0 is
 * the text that Contact carries in its own Customer_number field. No property checks or reformats
 * its value; each reads or writes only its own field.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Customers, keyed by the customer number.
    /// </summary>
    public class Customer : AdkModel
    {
        public Customer() : base(AdkTables.Customer)
        {
        }

        [Description("Kundnummer")]
        public string Customer_number
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        [Description("Namn")]
        public string Name
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        [Description("Adress 1")]
        public string Mailing_address1
        { // 2
            get { return AsString(2); }
            set { SetAsString(2, value); }
        }

        [Description("Adress 2")]
        public string Mailing_address2
        { // 3
            get { return AsString(3); }
            set { SetAsString(3, value); }
        }

        [Description("Postnummer")]
        public string Zipcode
        { // 4
            get { return AsString(4); }
            set { SetAsString(4, value); }
        }

        [Description("Ort")]
        public string City
        { // 5
            get { return AsString(5); }
            set { SetAsString(5, value); }
        }

        /// <summary>
        /// Country (field 6) holds the country as text, and Code_of_country (field 7) holds its
        /// code. They are separate fields, so setting one leaves the other unchanged.
        /// </summary>
        [Description("Land")]
        public string Country
        { // 6
            get { return AsString(6); }
            set { SetAsString(6, value); }
        }

        [Description("Landskod")]
        public string Code_of_country
        { // 7
            get { return AsString(7); }
            set { SetAsString(7, value); }
        }

        /// <summary>
        /// Organisation and VAT numbers are strings, not numbers, in fields 8 and 9.
        /// </summary>
        [Description("Organisationsnummer")]
        public string Organisation_number
        { // 8
            get { return AsString(8); }
            set { SetAsString(8, value); }
        }

        [Description("Momsregistreringsnummer")]
        public string Vat_number
        { // 9
            get { return AsString(9); }
            set { SetAsString(9, value); }
        }
    }
}
