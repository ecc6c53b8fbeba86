using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Accounts per booking year: field 0 is the booking year id (AccountHelper.GetActiveForYear
    /// sets it before reading), field 1 the account code.
    /// </summary>
    public class Account : AdkModel
    {
        public Account() : base(AdkTables.Accounts)
        {
        }

        [Description("Konto")]
        public string AccountCode
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        [Description("Kontonamn")]
        public string AccountName
        { // 2
            get { return AsString(2); }
            set { SetAsString(2, value); }
        }

        [Description("Aktivt")]
        public bool Active
        { // 3
            get { return AsBoolean(3); }
            set { SetAsBoolean(3, value); }
        }

        [Description("Ingående balans")]
        public double Balance
        { // 4
            get { return AsDouble(4); }
            set { SetAsDouble(4, value); }
        }
    }
}
