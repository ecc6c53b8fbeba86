using BELNOLIO.Adk.Attributes;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Purchase prices per supplier and article, keyed by the supplier number.
    /// </summary>
    [AdminDBTableName("INKPRIS")]
    public class PurchasePrice : AdkModel
    {
        public PurchasePrice() : base(AdkTables.PurchasePrices)
        {
        }

        [Description("Leverantörsnummer")]
        [AdminDBName("LEVNR")]
        public string Supplier_number
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        [Description("Artikelnummer")]
        [AdminDBName("ARTNR")]
        public string Article_number
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        [Description("Inköpspris")]
        [AdminDBName("PRIS")]
        public double Price
        { // 2
            get { return AsDouble(2); }
            set { SetAsDouble(2, value); }
        }
    }
}
