/*
 * Maps dispatcher records from AdkTables.Speditor onto three strings: the id key in field 0, a
 * text in field 1, and in field 2 the customer number this company has with the dispatcher.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Dispatchers (forwarding agents), keyed by the id.
    /// </summary>
    public class Dispatcher : AdkModel
    {
        public Dispatcher() : base(AdkTables.Speditor)
        {
        }

        [Description("Kod")]
        public string Id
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

        [Description("Vårt kundnummer")]
        public string Our_customer_number
        { // 2
            get { return AsString(2); }
            set { SetAsString(2, value); }
        }
    }
}
