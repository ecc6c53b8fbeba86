/*
 * Holds one shared ADK connection behind a lazily created instance, and tracks the connection
 * state only by whether the db field is set. The instance methods ConnectToAdk and
 * DisconnectFromAdk create or clear that field and pass it to the static overloads. Those
 * overloads read the folders and login from the global settings, open or close the admin log, and
 * call into the ADK. Every method logs a failure and rethrows it, so callers get the original
 * exception. Dispose disconnects only when connected and then clears the field.
 */
using System;
using BELNOLIO.Adk;
using BELNOLIO.Logging;
using CalraNor;
using Calsato.Helpers;

namespace Calsato.Controllers
{
    public class AdminController : IDisposable
    {
        #region SINGLETON
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static AdminController _me;
        #endregion

        private AdkUtils db;                

        #region CTOR
        public AdminController()
        {

        }
        #endregion

        #region DISPOSE
        public void Dispose()
        {
            if (ConnectedToAdk)
            {                
                DisconnectFromAdk(db);                
            }

            db = null;
        }
        #endregion

        public void ConnectToAdk()
        {
            try
            {
                // Returns early while db is set, so a second call does not open another session.
                if (ConnectedToAdk)
                {
                    return;
                }
                
                // ADK
                db = new AdkUtils((SqlSettings)null);
                // If connecting throws, db is cleared below, so a later call tries again.
                ConnectToAdk(db);
            }
            catch (Exception ex)
            {
                db = null;
                LogController.Instance.ItemError($"ConnectToAdk(): {ex.Message}", ex);
                throw;
            }
        }

        public void DisconnectFromAdk()
        {
            try
            {
                if (ConnectedToAdk)
                {
                    DisconnectFromAdk(db);
                    // Cleared only after the disconnect succeeds; if it throws, db stays set and
                    // ConnectedToAdk still reports true.
                    db = null;
                }


            }
            catch (Exception ex)
            {
                LogController.Instance.ItemError($"DisconnectToAdk(): {ex.Message}", ex);
                throw;
            }
        }
        
        public static void ConnectToAdk(AdkUtils adkDb)
        {
            try
            {
                ConnectToAdk(adkDb, Globals.Instance.Settings.CommonFiles, Globals.Instance.Settings.CompanyPath, Globals.Instance.Settings.CompanyUsername, Globals.Instance.Settings.CompanyPassword);
            }
            catch (Exception ex)
            {
                LogController.Instance.ItemError($"ConnectToAdk(): {ex.Message}", ex);
                throw;
            }
        }

        public static void ConnectToAdk(AdkUtils adkDb, string commonFilesFolder, string companyFolder, string username, string password)
        {
            try
            {
                // The admin log is opened before connecting, so the "Ansluter via" event and any
                // connect error are written to it.
                LogController.Instance.OpenAdmin();
                LogController.Instance.AddEvent($"Ansluter via: {companyFolder}");
                adkDb.ConnectAdk(commonFilesFolder, companyFolder, username, password);
            }
            catch (Exception ex)
            {
                LogController.Instance.ItemError($"ConnectToAdk(): {ex.Message}", ex);
                throw;
            }            
        }

        public static void DisconnectFromAdk(AdkUtils adkDb)
        {
            try
            {

                // The admin log is closed before the ADK disconnect call.
                LogController.Instance.CloseAdmin();
                adkDb.DisconnectAdk();

            }
            catch (Exception ex)
            {
                LogController.Instance.ItemError($"DisconnectAdk(): {ex.Message}", ex);
                throw;
            }
        }

        #region PROPERTIES
        public static AdminController Instance
        {
            get
            {
                if (_me == null)
                {
                    _me = new AdminController();
                }

                return _me;
            }
        }

        /// <summary>
        /// True whenever db is set; the ADK is not asked whether the session is still open.
        /// </summary>
        public bool ConnectedToAdk { get => (db != null); }

        #endregion
    }
}
