/*
 * Wraps one purchase-price record. Each property carries both its field index and, through the
 * AdminDBName attribute, its column name in the table that the AdminDBTableName attribute names.
 */
using BELNOLIO.Adk.Attributes;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Purchase prices per article and supplier. Sort order LEVERANTOR_ASC keys on field 1,
    /// the supplier number.
    /// </summary>
    [AdminDBTableName("INKPRIS")]
    public class PurchasePrice : AdkModel
    {
        public PurchasePrice() : base(AdkTables.PurchasePrices)
        {
        }

        [Description("Artikelnummer")]
        [AdminDBName("ARTNR")]
        public string Article_number
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        [Description("Leverantörsnummer")]
        [AdminDBName("LEVNR")]
        public string Supplier_number
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        /// <summary>
        /// The price is stored as a double at field 2 and belongs to the article and supplier pair
        /// held in fields 0 and 1.
        /// </summary>
        [Description("Inköpspris")]
        [AdminDBName("PRIS")]
        public double Price
        { // 2
            get { return AsDouble(2); }
            set { SetAsDouble(2, value); }
        }
    }
}
