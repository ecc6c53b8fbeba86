/*
 * Carries an error message and an optional exception for an event; when only a message is given,
 * Ex is null.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class ItemErrorEventArgs : System.EventArgs
    {
        public ItemErrorEventArgs(string error) : this(error, null) { }
        public ItemErrorEventArgs(string message, Exception ex)
        {
            this.ErrorMessage = message;
            this.Ex = ex;
        }
        public string ErrorMessage { get; set; }
        public Exception Ex { get; set; }
    }
}
