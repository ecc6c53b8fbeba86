/*
 * Wraps one record of the language table, exposing fields 0 to 2 as typed properties that read and
 * write by field index through the base model's accessors.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Languages, keyed by the language code.
    /// </summary>
    public class Language : AdkModel
    {
        /// <summary>
        /// Binds the model to the languages table, so the field indexes below refer to that table.
        /// </summary>
        public Language() : base(AdkTables.Languages)
        {
        }

        [Description("Språkkod")]
        public string Code
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        [Description("Benämning")]
        public string Text
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        [Description("ISO")]
        public bool ISO
        { // 2
            get { return AsBoolean(2); }
            set { SetAsBoolean(2, value); }
        }
    }
}
