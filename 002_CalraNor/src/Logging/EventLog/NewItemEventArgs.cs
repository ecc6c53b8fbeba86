/*
 * Carries the name of a new item to an event handler.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class NewItemEventArgs : System.EventArgs
    {
        public NewItemEventArgs(string itemname)
        {
            this.ItemName = itemname;
        }
        public string ItemName { get; set; }
    }
}
