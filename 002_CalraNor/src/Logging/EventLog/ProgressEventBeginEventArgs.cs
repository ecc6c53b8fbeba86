/*
 * Carries the step count that a progress display starts with.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class ProgressEventBeginEventArgs : System.EventArgs
    {
        public ProgressEventBeginEventArgs(int count)
        {
            this.Count = count;
        }
        public int Count { get; set; }
    }
}
