using BELNOLIO.Adk.Attributes;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Profit centres per booking year. ProfitCentreLM names these properties in its
    /// ConnectedField attributes, so SQLFieldsHelper maps them to the RESENH columns.
    /// </summary>
    [AdminDBTableName("RESENH")]
    public class ProfitCentre : AdkModel
    {
        public ProfitCentre() : base(AdkTables.ProfitCentres)
        {
        }

        [Description("Bokföringsår")]
        [AdminDBName("AAR_ID")]
        public string Year
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        [Description("Resultatenhet")]
        [AdminDBName("RESENH")]
        public string Code
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        [Description("Namn")]
        [AdminDBName("NAMN")]
        public string Name
        { // 2
            get { return AsString(2); }
            set { SetAsString(2, value); }
        }
    }
}
