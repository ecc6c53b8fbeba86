/*
 * Carries a message text and an optional icon number, which stays null unless set.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class NewMessageEventArgs : System.EventArgs
    {
        public NewMessageEventArgs(string message)
        {
            this.Message = message;
        }
        public int? Icon { get; set; }
        public string Message { get; set; }
    }
}
