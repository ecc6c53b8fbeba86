/*
 * Carries a debug message and an optional exception; the parameterless form gives an empty
 * message, and the one-argument form gives a null exception.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class ItemDebugEventArgs : System.EventArgs
    {
        public ItemDebugEventArgs() : this(string.Empty) { }
        public ItemDebugEventArgs(string msg) : this(msg, null) { }
        public ItemDebugEventArgs(string msg, Exception ex)
        {
            this.Message = msg;
            this.Ex = ex;
        }
        public string Message { get; set; }
        public Exception Ex { get; set; }
    }
}
