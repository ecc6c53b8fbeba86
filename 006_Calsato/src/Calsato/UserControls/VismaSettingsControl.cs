/*
 * Edits the Visma connection settings held in Globals.Instance.Settings through a BindingSource,
 * and offers buttons to browse for folders, test an ADK connection, install the integration menu
 * and test a SQL connection. On Load the binding source is pointed at the shared settings and the
 * remaining bindings are added. The folder buttons write the chosen path into the settings object,
 * not into the text box. The two test buttons read the text boxes directly and mark success by
 * turning the clicked button pale green.
 */
using BELNOLIO.Adk;
using Calsato.Controllers;
using Calsato.Helpers;
using EnumHelper = CalraNor.Helpers.EnumHelper;
using System;
using System.Windows.Forms;
using BELNOLIO.Logging;
using Calsato.DataTypes;
using System.Reflection;
using System.Drawing;
using System.IO;

namespace Calsato.UserControls
{
    public partial class VismaSettingsControl : UserControl
    {
        public VismaSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The one folderBrowserDialog1 is shared by all three browse buttons, so each sets its own
        /// description and start path first. The dialog starts at the path now in the text box, and
        /// on Cancel the setting stays unchanged.
        /// </summary>
        private void BtnSelectVismaPath_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Sökväg till ditt Visma-företag";
            folderBrowserDialog1.SelectedPath = TBCompanyPath.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                Globals.Instance.Settings.CompanyPath = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Stores the chosen folder in CommonFiles, the property TBCommonFiles is bound to in the
        /// designer.
        /// </summary>
        private void SelectCommonFilesButton_Clicked(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Sökväg till Visma Administrations Installationsmapp";
            folderBrowserDialog1.SelectedPath = TBCommonFiles.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                Globals.Instance.Settings.CommonFiles = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Stores the chosen folder in ProgramPath, the property TBIntegrationPath is bound to.
        /// </summary>
        private void BtnSelectAdkDLLPath_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Sökväg till de gemensamma filerna";
            folderBrowserDialog1.SelectedPath = TBIntegrationPath.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                Globals.Instance.Settings.ProgramPath = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Connects the ADK with the entered path and credentials and writes the company name into
        /// TBCompanyName. The company folder must exist. The common-files folder may be empty, but
        /// if it is given it must exist. Either check failing, or an error from connecting or from
        /// the name lookup, ends in the outer catch, which logs it and shows it.
        /// </summary>
        private void BtnTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                // A green left by an earlier test goes, so only this test's success shows.
                if (sender is Button) (sender as Button).ResetBackColor();
                var companyPath = TBCompanyPath.Text;
                var commonfiles = TBCommonFiles.Text;
                var username = TBUsername.Text;
                var password = TBPassword.Text;

                if (!Directory.Exists(companyPath))
                    throw new System.Exception(string.Format("Sökvägen till företaget saknas: {0}", companyPath));
                else
                if (!string.IsNullOrEmpty(commonfiles) && !Directory.Exists(commonfiles))
                    throw new System.Exception(string.Format("Sökvägen till Visma Administrations gemensamma filer verkar inte finnas: {0}", commonfiles));
                else
                {
                    // The inner finally disconnects even when the name lookup throws, before the
                    // using block disposes adkUtils. The exception still reaches the outer catch.
                    using (AdkUtils adkUtils = new AdkUtils(null))
                    {
                        try
                        {
                            AdminController.ConnectToAdk(adkUtils, commonfiles, companyPath, username, password);

                            var ctrl = new PrmController();
                            var companyName = ctrl.GetCompanyName();
                            TBCompanyName.Text = companyName;
                            if (sender is Button)
                            {
                                (sender as Button).BackColor = Color.PaleGreen;
                            }
                        }
                        finally
                        {
                            AdminController.DisconnectFromAdk(adkUtils);
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                var msg = "Fel uppstod när anslutningen till Visma Integration testades: " + exc.Message;
                LogController.Instance.ItemError(msg, exc);
                MessageBox.Show(msg, "Fel", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disables the clicked control while the menu items from ApplicationController are
        /// installed, so it can't be clicked again meanwhile. The finally re-enables it on success
        /// or failure. Errors are shown by message only and are not logged.
        /// </summary>
        private void BtnInstallIntegrationMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender is Control) (sender as Control).Enabled = false;

                SetupController.InstallAdkMenu(ApplicationController.AdkMenuItems.ToArray(), false);

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            finally
            {
                if (sender is Control) (sender as Control).Enabled = true;
            }
        }

        private void VismaSettingsControl_Load(object sender, EventArgs e)
        {
            // The designer sets only the type; the bindings edit the program's settings. The list
            // must be filled before SelectedValue is bound below.
            bindingsource.DataSource = Globals.Instance.Settings;
            // Items come from EnumHelper.ToList over the enum type of CompanySQLAuthMode. Each
            // item shows its Value and is matched by its Key.
            CBSQLAuthMode.DataSource = EnumHelper.ToList((bindingsource.DataSource as StdAppSettings).CompanySQLAuthMode.GetType());
            CBSQLAuthMode.DisplayMember = "Value";
            CBSQLAuthMode.ValueMember = "Key";

            TBUsername.DataBindings.Add("Text", bindingsource, "CompanyUsername");
            TBPassword.DataBindings.Add("Text", bindingsource, "CompanyPassword");
            // The fourth argument turns on formatting for the Checked binding, which the text
            // bindings around it omit.
            TestModeChk.DataBindings.Add("Checked", bindingsource, "TestMode", true);
            TBSQLUsername.DataBindings.Add("Text", bindingsource, "CompanySQLUsername");
            TBSQLPassword.DataBindings.Add("Text", bindingsource, "CompanySQLPassword");
            CBSQLAuthMode.DataBindings.Add("SelectedValue", bindingsource, "CompanySQLAuthMode");
        }

        /// <summary>
        /// Tests a SQL connection to the company and writes either the company name or the error
        /// message into tbSQLResult. Nothing is logged or shown in a dialog. The button stays
        /// disabled until the finally runs.
        /// </summary>
        private void buttonTESTSQL_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender is Button) (sender as Button).Enabled = false;
                // A green left by an earlier test goes, so only this test's success shows.
                if (sender is Button) (sender as Button).ResetBackColor();

                // Reads the controls, not the settings. With no auth mode selected, SelectedValue
                // is null and the cast throws. Setup errors and the name query's error both go to
                // tbSQLResult.
                AdkUtils.InitDefaultSQLHelper(
                  TBCompanyPath.Text,
                  (IntegrationSqlAuthModes)(CBSQLAuthMode.SelectedValue),
                  TBSQLUsername.Text,
                  TBSQLPassword.Text
                );

                // Adds the current company connection string to EnvInfo under "ODBC" before the
                // query runs, so it is added even when the query then fails.
                EnvInfo.Add("ODBC", AdkUtils.GetCurrentCompanyConnectionString(false));
                try
                {
                    tbSQLResult.Text = AdkUtils.GetCompanyNameFromSQL();

                    if (sender is Button)
                    {
                        (sender as Button).BackColor = Color.PaleGreen;
                    }

                }
                catch (Exception exc)
                {
                    tbSQLResult.Text = exc.Message;
                }
            }
            catch (Exception exc)
            {
                tbSQLResult.Text = exc.Message;
            }
            finally
            {
                if (sender is Button) (sender as Button).Enabled = true;
            }
        }

    }
}
