/*
 * Maps country records to three string properties over AdkTables.Countries: the code key in field
 * 0, the name in field 1 and an ISO code in field 2. Each is read and written with the same field
 * number.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Countries, keyed by the code.
    /// </summary>
    public class Country : AdkModel
    {
        public Country() : base(AdkTables.Countries)
        {
        }

        [Description("Kod")]
        public string Code
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        [Description("Land")]
        public string Name
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        [Description("ISO")]
        public string ISO
        { // 2
            get { return AsString(2); }
            set { SetAsString(2, value); }
        }
    }
}
