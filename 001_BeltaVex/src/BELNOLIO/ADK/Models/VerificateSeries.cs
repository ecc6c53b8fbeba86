/*
 * Wraps one verification-series record, with the series at field 0, its name at field 1 and an
 * active flag at field 2, all accessed by index through the base model.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Verification series, keyed by the series.
    /// </summary>
    public class VerificateSeries : AdkModel
    {
        /// <summary>
        /// The table constant is spelled VerificationsSeries, unlike the class name, so search for
        /// it under that spelling.
        /// </summary>
        public VerificateSeries() : base(AdkTables.VerificationsSeries)
        {
        }

        [Description("Verifikationsserie")]
        public string VerSerie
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

        [Description("Aktiv")]
        public bool Active
        { // 2
            get { return AsBoolean(2); }
            set { SetAsBoolean(2, value); }
        }
    }
}
