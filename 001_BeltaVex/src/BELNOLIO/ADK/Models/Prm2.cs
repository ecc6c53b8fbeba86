using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Second company parameter record: a single record, read with AdkNavFirst. Fields 0 to 3
    /// hold the VAT rates of VAT codes 1 to 4.
    /// </summary>
    public class Prm2 : AdkModel
    {
        public Prm2() : base(AdkTables.Prm2)
        {
        }

        [Description("Momssats 1")]
        public double Vat1
        { // 0
            get { return AsDouble(0); }
            set { SetAsDouble(0, value); }
        }

        [Description("Momssats 2")]
        public double Vat2
        { // 1
            get { return AsDouble(1); }
            set { SetAsDouble(1, value); }
        }

        [Description("Momssats 3")]
        public double Vat3
        { // 2
            get { return AsDouble(2); }
            set { SetAsDouble(2, value); }
        }

        [Description("Momssats 4")]
        public double Vat4
        { // 3
            get { return AsDouble(3); }
            set { SetAsDouble(3, value); }
        }
    }
}
