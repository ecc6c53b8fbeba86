/*
 * Carries the name of a new category for an event; the parameterless form uses an empty name.
 */
using System;

namespace CalraNor.Logging.EventLog
{
    public class NewCategoryEventArgs : System.EventArgs
    {
        public NewCategoryEventArgs() : this(string.Empty) { }
        public NewCategoryEventArgs(string categoryname)
        {
            this.CategoryName = categoryname;
        }
        public string CategoryName { get; set; }
    }
}
