using System.ComponentModel.DataAnnotations;

namespace BeltaVex.Adk.Models
{
    /// <summary>
    /// Adress ADK modell
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Adressinformation för faktura/leverans
        /// </summary>
        [Range(0, 1)]
        public int AddressType { get; set; }

        /// <summary>
        /// Namn
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Adress 1
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>
        /// Adress 2
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// Adress 3
        /// </summary>
        public string Address3 { get; set; }

        /// <summary>
        /// Postnummer
        /// </summary>
        public string ZipCode { get; set; }

        /// <summary>
        /// Postort
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Landskod
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Landsnamn
        /// </summary>
        public string CountryName { get; set; }

        /// <summary>
        /// GLN/GS1-nummer
        /// </summary>
        public string GS1LocNo { get; set; }

        /// <summary>
        /// Leveransadressens E-postadress
        /// </summary>
        public string DELIVERY_EMAIL { get; set; }

        /// <summary>
        /// Leveransadressens telefonnummer
        /// </summary>
        public string DELIVERY_PHONE { get; set; }

        /// <summary>
        /// AddressType holds these values as an int; the Range attribute limits it to 0 or 1.
        /// </summary>
        public enum AddressTypes
        {
            InvoiceAddress = 0,
            DeliveryAddress = 1
        }
    }
}
