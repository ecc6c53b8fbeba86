/*
 * Owns a single ADK connection built from the current global profile. ConnectAdk first initializes
 * the shared SQL helper and common-files helper, then connects an AdkUtils instance with the
 * company login. It does nothing when a connection already exists. Dispose disconnects it and
 * allows a later reconnect.
 */
using System;
using System.Linq;
using CalraNor;
using Calsato.Helpers;
using BELNOLIO.Adk;
using CalraNor.Models;

namespace Calsato.Controllers
{
    /// <summary>
    /// Controller class for invoking ADK
    /// </summary>
    public class VismaController : IDisposable
    {

        private AdkUtils util;
        /// <summary>
        /// Guards ConnectAdk. It is set only after every connect step succeeds, so a failed attempt
        /// can be retried.
        /// </summary>
        private bool isConnected;

        #region Construct/Destruct

        public VismaController() : this(false)
        {
        }

        public AdkUtils Util 
        {
            get
            {
                return util;
            }
        } 
            

        public VismaController(bool autoconnect)
        {
            isConnected = false;
            util = null;
            if (autoconnect)
            {
                ConnectAdk();
            }
        }

        #endregion

        #region Public methods
        public void ConnectAdk()
        {
            if (isConnected)
                return;

            // Each attempt that passes the guard replaces util with a new AdkUtils.
            util = new AdkUtils(null);

            //For each application that uses ADK, you need to call the AdkUtil.InitDefaultSqlHelper method to initialize the Sql Helper class,
            //which is the class that handles the communication between Visma Administration and Sql.
            AdkUtils.GetCommonFiles(); //Get common files from setup.


            try
            {
                var profile = Globals.Instance.CurrentProfile;
                // Both helpers are initialized from the current profile before util.ConnectAdk,
                // which uses the same profile's company credentials.
                AdkUtils.InitDefaultSQLHelper(Globals.Instance.CurrentProfile.CompanyPath, Globals.Instance.CurrentProfile.CompanySQLAuthMode,
                    Globals.Instance.CurrentProfile.CompanySQLUsername, Globals.Instance.CurrentProfile.CompanySQLPassword);
                AdkUtils.InitCommonFilesHelper(Globals.Instance.CurrentProfile.CommonFiles, Globals.Instance.CurrentProfile.CompanyPath, 
                    Globals.Instance.CurrentProfile.CompanySQLAuthMode,
                    Globals.Instance.CurrentProfile.CompanySQLUsername,
                    Globals.Instance.CurrentProfile.CompanySQLPassword);

                util.ConnectAdk(Globals.Instance.CurrentProfile.CommonFiles, Globals.Instance.CurrentProfile.CompanyPath,
                    Globals.Instance.CurrentProfile.CompanyUsername, Globals.Instance.CurrentProfile.CompanyPassword);
                isConnected = true;
            }
            catch (Exception)
            {
                
                throw;
            }
        }

        #endregion Public methods

        #region IDispose

        public void Dispose()
        {
            // Disconnects only when a connect attempt created util. Resetting isConnected lets a
            // later ConnectAdk build a fresh connection.
            if (util != null)
            {
                util.DisconnectAdk();
                isConnected = false;
            }
            
        }
        #endregion IDispose
    }
}
