/*
 * Carries a warning message for an event; without an argument, the message is empty.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class ItemWarningEventArgs : System.EventArgs
    {
        public ItemWarningEventArgs() : this(string.Empty) { }
        public ItemWarningEventArgs(string msg)
        {
            this.Message = msg;
        }
        public string Message { get; set; }
    }
}
