/*
 * Carries how far a progress event advances; without an argument, it advances by one step.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class ProgressEventStepEventArgs : System.EventArgs
    {
        public int IncrementBy { get; set; }

        public ProgressEventStepEventArgs() : this(1) { }
        public ProgressEventStepEventArgs(int incBy)
        {
            this.IncrementBy = incBy;
        }
    }
}
