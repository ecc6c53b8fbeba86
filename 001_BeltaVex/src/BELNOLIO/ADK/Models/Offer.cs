using BELNOLIO.Adk.Attributes;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Offer head, in the same SQL table as invoices (OOF, DOKTYP 'OF', added by ToSQL). Its field
    /// numbers are those of Invoice.
    /// </summary>
    [AdminDBTableName("OOF")]
    public class Offer : AdkModel
    {
        public Offer() : base(AdkTables.Offer)
        {
        }

        [Description("Dokumentnummer")]
        [AdminDBName("DOKNR")]
        public long Document_number
        { // 0
            get { return AsLong(0); }
            set { SetAsDouble(0, value); }
        }

        [Description("Kundnummer")]
        [AdminDBName("KUNDNR")]
        public string Customer_number
        { // 14
            get { return AsString(14); }
            set { SetAsString(14, value); }
        }
    }
}
