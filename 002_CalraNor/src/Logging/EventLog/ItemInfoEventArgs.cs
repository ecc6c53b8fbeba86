/*
 * Carries an informational message for an event; without an argument, the message is empty.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class ItemInfoEventArgs : System.EventArgs
    {
        public ItemInfoEventArgs() : this(string.Empty) { }
        public ItemInfoEventArgs(string msg)
        {
            this.Message = msg;
        }
        public string Message { get; set; }
    }
}
