using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Tax reduction (RUT/ROT) persons of an order. Sort order 226 keys on field 0, the order
    /// number; 227 on field 1, the personal identity number.
    /// </summary>
    public class TaxReductionOrder : AdkModel
    {
        public TaxReductionOrder() : base(AdkTables.TaxReductionOrder)
        {
        }

        [Description("Ordernummer")]
        public long Document_connection_number
        { // 0
            get { return AsLong(0); }
            set { SetAsDouble(0, value); }
        }

        [Description("Personnummer")]
        public string Personal_identity_number
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        [Description("Namn")]
        public string Name
        { // 2
            get { return AsString(2); }
            set { SetAsString(2, value); }
        }
    }
}
