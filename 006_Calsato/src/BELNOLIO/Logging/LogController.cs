/*
 * Central hub through which the application reports log lines, categories, files, items and
 * progress. Callers get the single LogController from Instance and call its methods. Each method
 * raises the matching event for any subscriber, such as LogTree. Messages, errors, warnings, info,
 * debug, file errors and opened categories are also written to a log4net logger. Events are raised
 * synchronously on the calling thread, and Application.DoEvents then lets the Windows Forms
 * message loop run so the UI can repaint during long work. Init should run before logging so
 * log4net is configured, and CategoryOpen and CategoryClose are expected in matching pairs, as
 * StartLog and EndLog show.
 */
using log4net;
using log4net.Config;
using log4net.Util;
using System;
using System.Windows.Forms;
using BELNOLIO.Logging.EventLog;
using System.Reflection;

namespace BELNOLIO.Logging
{
    using Application = System.Windows.Forms.Application;
    public class LogController
    {
        /// <summary>
        /// One logger named after the LogController type is shared by every instance and by static
        /// code.
        /// </summary>
        public static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Used both to open and to close the top-level category in StartLog and EndLog.
        /// </summary>
        private const string MessageStart = "Start";
        private const string MessageStop = "Avslutad";
        private const string MessageAdminOpen = "Ansluter till Visma Administration";
        private const string MessageAdminClose = "Stänger anslutning till Visma Administration";
        /* Events */
        public event System.EventHandler<NewCategoryEventArgs> OnNewCategoryStart;
        public event System.EventHandler<NewCategoryEventArgs> OnNewCategoryStop;
        public event System.EventHandler<FileHandlerEventArgs> OnNewFile;
        public event System.EventHandler<FileHandlerEventArgs> OnNewFolder;
        public event System.EventHandler<ProgressStatusEvent> OnProgressStatus;
        public event System.EventHandler<ProgressStatusEvent> OnTaskProgressStatus;
        public event System.EventHandler<ProgressEventBeginEventArgs> OnProgressEventBegin;
        public event System.EventHandler<ProgressEventBeginEventArgs> OnTaskProgressEventBegin;
        public event System.EventHandler<ProgressEventClose> OnProgressEventClose;
        public event System.EventHandler<ProgressEventClose> OnTaskProgressEventClose;
        public event System.EventHandler<ProgressEventStepEventArgs> OnProgressEventStep;
        public event System.EventHandler<ProgressEventStepEventArgs> OnTaskProgressEventStep;
        public event System.EventHandler<NewItemEventArgs> OnNewItem;
        public event System.EventHandler<NewMessageEventArgs> OnNewMessage;
        public event System.EventHandler<ItemCloseEventArgs> OnItemClose;
        public event System.EventHandler<ProfileChangedEventArgs> OnProfileChanged;
        public event System.EventHandler<CompanyChangedEventArgs> OnVismaCompanyChanged;
        public event System.EventHandler<ItemErrorEventArgs> OnItemError;
        public event System.EventHandler<ItemInfoEventArgs> OnItemInfo;
        public event System.EventHandler<ItemWarningEventArgs> OnItemWarning;
        public event System.EventHandler<ItemDebugEventArgs> OnItemDebug;
        public event System.EventHandler<FileHandlerEventArgs> OnFileClose;
        public event System.EventHandler<FileErrorEventArgs> OnFileError;

        /// <summary>
        /// Backing field of Instance; it stays null until Instance is first read.
        /// </summary>
        static LogController ctrl = null;
        public static LogController Instance
        {
            get
            {
                // Created on first access; later reads return the same object, so every caller and
                // subscriber shares one set of events.
                if (ctrl == null)
                    ctrl = new LogController();
                return ctrl;
            }
        }

        #region Public functions
        public static void Init()
        {
            // With no arguments log4net reads its configuration from the application's config
            // file; until this runs, log4net has no configured appenders.
            XmlConfigurator.Configure();
        }
        public void StartLog()
        {
            CategoryOpen(MessageStart);
        }
        public void EndLog()
        {
            // Closes the category opened by StartLog before the stop message, so the stop message
            // lands outside it at the level above.
            CategoryClose(MessageStart);
            NewMessage(MessageStop);
        }
        public void ProgressStatusEvent(string eventname)
        {
            // Each raiser checks for subscribers first; with none attached, nothing is raised and
            // DoEvents is skipped too.
            if (OnProgressStatus != null)
            {
                OnProgressStatus(this, new ProgressStatusEvent(eventname));
                // Pumps pending window messages so the status change is painted before the caller
                // continues its work on the UI thread.
                Application.DoEvents();
            }
        }
        public void TaskProgressStatusEvent(string eventname)
        {
            if (OnTaskProgressStatus != null)
            {
                OnTaskProgressStatus(this, new ProgressStatusEvent(eventname));
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Opens a category with the admin text; CloseAdmin steps back up.
        /// </summary>
        public void OpenAdmin()
        {
            CategoryOpen(MessageAdminOpen);
        }
        public void CloseAdmin()
        {
            // The close text differs from the open text; LogTree's category handler ignores the
            // name and simply steps up one level.
            CategoryClose(MessageAdminClose);
        }
        public virtual void AddEvent(string eventname)
        {
            NewMessage(eventname);
        }

        public virtual void AddEvent(string eventname, EventCode eventcode)
        {
            // Goes through NewMessage like the one-argument overload; eventcode does not change
            // what is raised or logged.
            NewMessage(eventname);
        }
        public virtual void AddEventDebug(string method, string eventname)
        {
            // Builds text such as "[Load]:: done" from the method name and event text; the :s
            // specifier has no effect on string arguments. Only log4net receives this text, and no
            // event is raised.
            var msg = string.Format("[{0:s}]:: {1:s}", method, eventname);
            Log.Debug(msg); 
        }
        public void NewFile(string filename)
        {
            if (OnNewFile != null)
            {
                OnNewFile(this, new FileHandlerEventArgs(filename));
                Application.DoEvents();
            }
        }
        public void NewItem(string str)
        {
            if (OnNewItem != null)
            {
                OnNewItem(this, new NewItemEventArgs(str));
                Application.DoEvents();
            }
        }
        public void NewMessage(string message)
        {
            if (OnNewMessage != null)
            {
                OnNewMessage(this, new NewMessageEventArgs(message));
                Application.DoEvents();
            }
            // Written at Info level even when no UI is subscribed.
            Log.Info(message); 
        }
        public void FileClose()
        {
            if (OnFileClose != null)
            {
                // Sent with an empty Filename; LogTree treats it as closing the current file
                // category.
                OnFileClose(this, new FileHandlerEventArgs());
                Application.DoEvents();
            }
        }
        public void ItemClose()
        {
            if (OnItemClose != null)
            {
                OnItemClose(this, new ItemCloseEventArgs());
                Application.DoEvents();
            }
        }
        public void ProgressEventBegin(int count)
        {
            if (OnProgressEventBegin != null)
            {
                // The Task* methods raise a separate set of begin, step and close events, so a
                // subscriber can follow a second progress sequence alongside this one; begin, step
                // and stop are expected in that order.
                OnProgressEventBegin(this, new ProgressEventBeginEventArgs(count));
                Application.DoEvents();
            }
        }
        public void TaskProgressEventBegin(int count)
        {
            if (OnTaskProgressEventBegin != null)
            {
                OnTaskProgressEventBegin(this, new ProgressEventBeginEventArgs(count));
                Application.DoEvents();
            }
        }
        public void ProgressEventStep(int incrementBy)
        {
            if (OnProgressEventStep != null)
            {
                // incrementBy is passed through unchanged; nothing here checks it against the
                // count given to ProgressEventBegin.
                OnProgressEventStep(this, new ProgressEventStepEventArgs(incrementBy));
                Application.DoEvents();
            }
        }
        public void TaskProgressEventStep(int incrementBy)
        {
            if (OnTaskProgressEventStep != null)
            {
                OnTaskProgressEventStep(this, new ProgressEventStepEventArgs(incrementBy));
                Application.DoEvents();
            }
        }
        public void ProgressEventStop()
        {
            if (OnProgressEventClose != null)
            {
                OnProgressEventClose(this, new ProgressEventClose());
                Application.DoEvents();
            }
        }
        public void TaskProgressEventStop()
        {
            if (OnTaskProgressEventClose != null)
            {
                OnTaskProgressEventClose(this, new ProgressEventClose());
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Virtual, like the other item methods, so a derived controller can replace how errors are
        /// reported.
        /// </summary>
        public virtual void ItemError(string message)
        {
            if (OnItemError != null)
            {
                OnItemError(this, new ItemErrorEventArgs(message));
                Application.DoEvents();
            }
            Log.Error(message); 
        }
        public virtual void ItemError(string message, System.Exception ex)
        {
            if (OnItemError != null)
            {
                OnItemError(this, new ItemErrorEventArgs(message, ex));
                Application.DoEvents();
            }
            // log4net records the exception together with the message.
            Log.Error(message, ex); 
        }
        public virtual void ItemInfo(string message)
        {
            if (OnItemInfo != null)
            {
                OnItemInfo(this, new ItemInfoEventArgs(message));
                Application.DoEvents();
            }
            Log.Info(message); 
        }
        public virtual void ItemWarning(string message)
        {
            if (OnItemWarning != null)
            {
                OnItemWarning(this, new ItemWarningEventArgs(message));
                Application.DoEvents();
            }
            Log.Warn(message); 
        }
        public virtual void ItemDebug(string message)
        {
            if (OnItemDebug != null)
            {
                OnItemDebug(this, new ItemDebugEventArgs(message));
                Application.DoEvents();
            }
            Log.Debug(message); 
        }
        public virtual void ItemDebug(string message, System.Exception ex)
        {
            if (OnItemDebug != null)
            {
                OnItemDebug(this, new ItemDebugEventArgs(message, ex));
                Application.DoEvents();
            }
            Log.Debug(message, ex); 
        }
        public void FileError(string message)
        {
            if (OnFileError != null)
            {
                OnFileError(this, new FileErrorEventArgs(message));
                Application.DoEvents();
            }
            // File errors are written at Info level, not at Error level.
            Log.Info(message); 
        }
        public void CategoryOpen(string categoryname)
        {
            if (OnNewCategoryStart != null)
            {
                // Subscribers such as LogTree make the new category the parent of later messages
                // until a matching close.
                OnNewCategoryStart(this, new NewCategoryEventArgs(categoryname));
                Application.DoEvents();
            }
            // Opening a category is logged; closing one is not.
            Log.Info(categoryname); 
        }
        public void CategoryClose(string categoryname)
        {
            if (OnNewCategoryStop != null)
            {
                OnNewCategoryStop(this, new NewCategoryEventArgs(categoryname));
                Application.DoEvents();
            }
        }
        public void SelectProfile(string profile)
        {
            if (OnProfileChanged != null)
            {
                OnProfileChanged(this, new ProfileChangedEventArgs(profile));
                Application.DoEvents();
            }
        }
        public void SelectVismaCompany(string path)
        {
            if (OnVismaCompanyChanged != null)
            {
                // The path argument travels as CompanyName.
                OnVismaCompanyChanged(this, new CompanyChangedEventArgs(path));
                Application.DoEvents();
            }
        }
        #endregion

        #region Internal functions
        /// <summary>
        /// Internal, so only code in this assembly can announce folders; LogTree shows them as
        /// messages with the folder image.
        /// </summary>
        internal void LogFolder(string folder)
        {
            if (OnNewFolder != null)
            {
                OnNewFolder(this, new FileHandlerEventArgs(folder));
                Application.DoEvents();
            }
        }
        #endregion

        public enum EventCode
        {
            /// <summary>
            /// Values start at 1, so default(EventCode) is 0, which matches no named member.
            /// </summary>
            Visma = 1,
            Error = 2,
            Debug = 3
        }
    }
}
