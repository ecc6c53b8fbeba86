/*
 * Carries a status text for a progress display to show.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class ProgressStatusEvent : System.EventArgs
    {
        public ProgressStatusEvent(string message)
        {
            this.StatusMessage = message;
        }
        public string StatusMessage { get; set; }
    }
}
