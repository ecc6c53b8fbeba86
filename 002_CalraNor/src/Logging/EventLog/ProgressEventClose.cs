/*
 * Carries the name of a progress event being closed; the parameterless form uses an empty name.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class ProgressEventClose : System.EventArgs
    {
        public ProgressEventClose() : this(string.Empty) { }
        public ProgressEventClose(string eventname)
        {
            this.EventName = eventname;
        }
        public string EventName { get; set; }
    }
}
