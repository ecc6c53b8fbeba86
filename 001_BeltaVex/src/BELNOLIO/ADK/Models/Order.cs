using BELNOLIO.Adk.Attributes;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Order head, in the same SQL table as invoices (OOF, DOKTYP 'O', added by ToSQL). Its field
    /// numbers are those of Invoice.
    /// </summary>
    [AdminDBTableName("OOF")]
    public class Order : AdkModel
    {
        public Order() : base(AdkTables.Order)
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
