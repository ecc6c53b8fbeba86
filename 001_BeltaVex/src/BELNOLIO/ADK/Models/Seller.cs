/*
 * Wraps one record of the seller-and-reference table: a code and a name, plus two flags that mark
 * whether the code acts as a seller, as a reference, or as both.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Sellers and references, keyed by the code.
    /// </summary>
    public class Seller : AdkModel
    {
        public Seller() : base(AdkTables.Seller)
        {
        }

        [Description("Kod")]
        public string Code
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        [Description("Namn")]
        public string Name
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        /// <summary>
        /// Fields 2 and 3 are separate booleans. Nothing here keeps them exclusive, so one record
        /// may set both.
        /// </summary>
        [Description("Säljare")]
        public bool IsSeller
        { // 2
            get { return AsBoolean(2); }
            set { SetAsBoolean(2, value); }
        }

        [Description("Referens")]
        public bool IsReference
        { // 3
            get { return AsBoolean(3); }
            set { SetAsBoolean(3, value); }
        }
    }
}
