/*
 * Maps the accounts table onto typed properties. Each property reads and writes one numbered field
 * of the current record through the AdkModel accessors, and its getter and setter always use the
 * same number.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Accounts of the booking year, keyed by the account code.
    /// </summary>
    public class Account : AdkModel
    {
        /// <summary>
        /// Binds the model to AdkTables.Accounts, so the field numbers below refer to that table.
        /// </summary>
        public Account() : base(AdkTables.Accounts)
        {
        }

        [Description("Konto")]
        public string AccountCode
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        [Description("Kontonamn")]
        public string AccountName
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        [Description("Aktivt")]
        public bool Active
        { // 2
            get { return AsBoolean(2); }
            set { SetAsBoolean(2, value); }
        }

        [Description("Ingående balans")]
        public double Balance
        { // 3
            get { return AsDouble(3); }
            set { SetAsDouble(3, value); }
        }
    }
}
