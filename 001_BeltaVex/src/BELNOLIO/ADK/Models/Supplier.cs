using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Suppliers, keyed by the supplier number in field 0.
    /// </summary>
    public class Supplier : AdkModel
    {
        public Supplier() : base(AdkTables.Supplier)
        {
        }

        [Description("Inaktiv")]
        public bool InActive
        { // 1
            get { return AsBoolean(1); }
            set { SetAsBoolean(1, value); }
        }
    }
}
