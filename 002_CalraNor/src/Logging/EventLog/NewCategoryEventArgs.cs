using System;

namespace CalraNor.Logging.EventLog
{
    /// <summary>
    /// Carries a category name; defaults to empty when constructed without one.
    /// </summary>
    public class NewCategoryEventArgs : System.EventArgs
    {
        public NewCategoryEventArgs() : this(string.Empty) { }
        public NewCategoryEventArgs(string eventname)
        {
            this.CategoryName = eventname;
        }
        public string CategoryName { get; set; }
    }
}
