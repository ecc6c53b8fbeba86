/*
 * Defines the argument objects that LogController hands to its event subscribers, one type for
 * each kind of log or progress notification. Each type only carries the strings, numbers or
 * exception passed to its constructor. Parameterless constructors chain to the string constructor
 * with an empty string, so message and name properties start empty rather than null. LogTree reads
 * these values to build its tree, using Message as the node text and Icon as the image index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;

namespace BELNOLIO.Logging.EventLog
{
    /* Event argument List */
    public class ItemDebugEventArgs : EventArgs
    {
        /// <summary>
        /// The parameterless and message-only constructors chain down to the two-argument one, so
        /// new ItemDebugEventArgs() ends with Message empty and Ex null.
        /// </summary>
        public ItemDebugEventArgs() : this(string.Empty) { }
        public ItemDebugEventArgs(string msg) : this(msg, null) { }
        public ItemDebugEventArgs(string msg, System.Exception ex)
        {
            this.Message = msg;
            this.Ex = ex; 
        }
        public string Message { get; set; }
        /// <summary>
        /// Null unless the debug call supplied an exception.
        /// </summary>
        public System.Exception Ex { get; set; }
    }
    #region CompanyChangedEventArgs
    public class CompanyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The argument is stored as CompanyName; LogController passes the path it receives when
        /// the company selection changes.
        /// </summary>
        public CompanyChangedEventArgs(string newpath)
        {
            CompanyName = newpath;
        }
        public string CompanyName { get; set; }
    }
    #endregion

    #region FileErrorHandlerEventArgs
    public class FileErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Filename stays empty when only an error text is given, which is how
        /// LogController.FileError builds it.
        /// </summary>
        public FileErrorEventArgs(string error) : this(error, string.Empty) { }
        public FileErrorEventArgs(string error, string filename)
        {
            ErrorMessage = error;
            Filename = filename;
        }
        public string ErrorMessage { get; set; }
        public string Filename { get; set; }
    };
    #endregion

    #region FileHandlerEventArgs
    public class FileHandlerEventArgs : EventArgs
    {
        /// <summary>
        /// Used by LogController.FileClose, so a close notification carries an empty Filename.
        /// </summary>
        public FileHandlerEventArgs() : this(string.Empty) { }
        public FileHandlerEventArgs(string filename)
        {
            Filename = filename;
        }
        public string Filename { get; set; }
    };
    #endregion

    #region ItemCloseEventArgs
    public class ItemCloseEventArgs : EventArgs
    {
        /// <summary>
        /// Carries no data; raising the event is the whole signal, and LogTree answers it by
        /// stepping out of the current category.
        /// </summary>
        public ItemCloseEventArgs() { }
    };
    #endregion

    #region ItemErrorEventArgs
    public class ItemErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Ex is null for errors reported without an exception.
        /// </summary>
        public ItemErrorEventArgs(string error) : this(error, null) { }
        public ItemErrorEventArgs(string message, Exception ex)
        {
            this.ErrorMessage = message;
            this.Ex = ex; 
        }
        public string ErrorMessage { get; set; }
        public Exception Ex { get; set;}
    };
    #endregion

    #region ItemInfoEventArgs
    public class ItemInfoEventArgs : EventArgs
    {
        public ItemInfoEventArgs() : this(string.Empty) { }
        public ItemInfoEventArgs(string msg)
        {
            Message = msg;
        }
        public string Message { get; set; }
    };
    #endregion

    #region ItemWarningEventArgs
    public class ItemWarningEventArgs : EventArgs
    {
        public ItemWarningEventArgs() : this(string.Empty) { }
        public ItemWarningEventArgs(string msg)
        {
            Message = msg;
        }
        public string Message { get; set; }
    };
    #endregion

    #region NewCategoryEventArgs
    public class NewCategoryEventArgs : EventArgs
    {
        public NewCategoryEventArgs() : this(string.Empty) { }
        public NewCategoryEventArgs(string eventname)
        {
            CategoryName = eventname;
        }
        public string CategoryName { get; set; }
    };
    #endregion

    #region NewItemEventArgs
    public class NewItemEventArgs : EventArgs
    {
        public NewItemEventArgs(string itemname)
        {
            ItemName = itemname;
        }
        public string ItemName { get; set; }
    };
    #endregion

    #region NewMessageEventArgs
    public class NewMessageEventArgs : EventArgs
    {
        public NewMessageEventArgs(string message)
        {
            Message = message;
        }
        /// <summary>
        /// Image index for the tree node; null makes LogTree fall back to its default image, and
        /// LogTree applies a value only when it is smaller than its image count.
        /// </summary>
        public int? Icon { get; set; } 
        public string Message { get; set; }
    };
    #endregion

    #region ProfileChangedEventArgs
    public class ProfileChangedEventArgs : EventArgs
    {
        public ProfileChangedEventArgs(string profilename)
        {
            ProfileName = profilename;
        }
        public string ProfileName { get; set; }
    };
    #endregion

    #region ProgressEventBeginEventArgs
    public class ProgressEventBeginEventArgs : EventArgs
    {
        public ProgressEventBeginEventArgs(int count)
        {
            Count = count;
        }
        /// <summary>
        /// Total number of steps the progress display should expect before the close event.
        /// </summary>
        public int Count { get; set; }
    }
    #endregion

    #region ProgressEventClose
    public class ProgressEventClose : EventArgs
    {
        /// <summary>
        /// LogController raises close notifications with this constructor, so EventName is empty
        /// there.
        /// </summary>
        public ProgressEventClose() : this(string.Empty) { }
        public ProgressEventClose(string eventname)
        {
            EventName = eventname;
        }
        public string EventName { get; set; }
    }
    #endregion

    #region ProgressEventStepEventArgs
    public class ProgressEventStepEventArgs : EventArgs
    {
        /// <summary>
        /// The initializer and the parameterless constructor both give 1, so a plain step advances
        /// progress by one.
        /// </summary>
        public int IncrementBy { get; set; } = 1;

        public ProgressEventStepEventArgs() : this(1) 
        {
        }
        public ProgressEventStepEventArgs(int incBy)
        {
            IncrementBy = incBy;
        }
    };
    #endregion

    #region ProgressStatusEvent
    public class ProgressStatusEvent : EventArgs
    {
        public ProgressStatusEvent(string message)
        {
            StatusMessage = message;
        }
        public string StatusMessage { get; set; }
    }
    #endregion
}
