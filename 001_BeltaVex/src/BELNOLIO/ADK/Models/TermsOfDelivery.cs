/*
 * Wraps one terms-of-delivery record, with the code at field 0 and its text at field 1, both read
 * and written by index through the base model's string accessors.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Terms of delivery, keyed by the code.
    /// </summary>
    public class TermsOfDelivery : AdkModel
    {
        public TermsOfDelivery() : base(AdkTables.TermsOfDelivery)
        {
        }

        [Description("Kod")]
        public string Code
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        [Description("Text")]
        public string Text
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }
    }
}
