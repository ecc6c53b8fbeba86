/*
 * Gives typed access to the two fields of an article group record: the code in field 0 and its
 * text in field 1, both read and written as strings.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Article groups, keyed by the code.
    /// </summary>
    public class ArticleGroup : AdkModel
    {
        public ArticleGroup() : base(AdkTables.ArticleGroup)
        {
        }

        [Description("Kod")]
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
    }
}
