/*
 * Exposes article accounting codes as string properties. Each one reads and writes a single
 * numbered field of the current AdkTables.ArticleAccounts record through AsString and SetAsString,
 * using the number written after its opening brace.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Article accounting codes, keyed by the code.
    /// </summary>
    public class ArticleAccounting : AdkModel
    {
        public ArticleAccounting() : base(AdkTables.ArticleAccounts)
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

        /// <summary>
        /// Fields 2 to 4 are passed through as plain strings, just like the key in field 0 and the
        /// text in field 1.
        /// </summary>
        [Description("Resultatenhet")]
        public string ProfitCentre
        { // 2
            get { return AsString(2); }
            set { SetAsString(2, value); }
        }

        [Description("Projekt")]
        public string Project
        { // 3
            get { return AsString(3); }
            set { SetAsString(3, value); }
        }

        [Description("Konto lagerförändring")]
        public string AccountStockChange
        { // 4
            get { return AsString(4); }
            set { SetAsString(4, value); }
        }
    }
}
