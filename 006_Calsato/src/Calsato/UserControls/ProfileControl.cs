/*
 * Edits one Profile object through WinForms data binding. The host must assign DataSource before
 * the control loads, because the Load handler binds every field to it and dereferences it. The
 * folder buttons write the chosen path into the Profile rather than into a text box. The two test
 * buttons read connection details straight from the text boxes. The ADK test stores the fetched
 * company name in the Profile, while the SQL test writes either the name or the error text into
 * tbSQLResult.
 */
using BELNOLIO.Adk;
using Calsato.Controllers;
using Calsato.DataTypes;
using Calsato.Helpers;
using EnumHelper = CalraNor.Helpers.EnumHelper;
using System;
using System.Windows.Forms;

namespace Calsato.UserControls
{
    public partial class ProfileControl : UserControl
    {
        public ProfileControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be non-null before Load, since Load calls DataSource.CompanySQLAuthMode.GetType().
        /// Assigning a new Profile after Load leaves every binding attached to the old one.
        /// </summary>
        public Profile DataSource { get; set; }

        private void BtnSelectVismaPath_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Sökväg till ditt Visma-företag";
            // Starts from the typed text rather than the stored profile value, so an edit that
            // binding has not yet pushed back still seeds the dialog.
            folderBrowserDialog1.SelectedPath = TBCompanyPath.Text;

            if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
            {
                // Updates the profile property, and the text box shows the new path only through
                // its binding.
                DataSource.CompanyPath = folderBrowserDialog1.SelectedPath;
            }
        }

        private void BtnTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                // The test uses what is on screen, which may not have reached the profile yet
                // under the default on-validation update mode.
                var companyPath = TBCompanyPath.Text;
                var commonFilesPath = TBCommonFiles.Text;
                var user = TBUsername.Text;
                var password = TBPassword.Text;

                // The company folder is required. The common-files folder is optional: an empty
                // value skips this check, but a non-empty path that does not exist fails the test.
                if (!System.IO.Directory.Exists(companyPath)) throw new Exception(string.Format("Sökvägen till företaget saknas: {0}", companyPath));
                if (!string.IsNullOrEmpty(commonFilesPath) && !System.IO.Directory.Exists(commonFilesPath)) throw new Exception(string.Format("Sökvägen till Visma Administrations gemensamma filer verkar inte finnas: {0}", commonFilesPath));

                // Built without SQL settings, and disposed by the using block only after the
                // finally below has disconnected.
                using (var adkUtils = new AdkUtils((SqlSettings)null))
                {
                    try
                    {
                        AdminController.ConnectToAdk(adkUtils, commonFilesPath, companyPath, user, password);

                        var prmController = new PrmController();
                        var name = prmController.GetCompanyName();
                        // TBCompanyName is bound to Name, so a successful test fills that box
                        // through the binding.
                        DataSource.Name = name;
                    }
                    finally
                    {
                        // Disconnects even when the connect or the name lookup throws, and the
                        // exception then reaches the outer catch.
                        AdminController.DisconnectFromAdk(adkUtils);
                    }
                }

            }
            catch (Exception ex)
            {
                // Every failure lands here, including the folder checks, and shows only the
                // exception message.
                MessageBox.Show(string.Format("Ett fel uppstod: {0:s}", ex.Message));
            }
        }

        private void ProfileControl_Load(object sender, EventArgs e)
        {
            // With formatting enabled and no update mode given, each of these bindings writes back
            // to the profile when the control validates, not on every keystroke.
            TBCompanyPath.DataBindings.Add(new Binding("Text", DataSource, "CompanyPath", true));
            TBCompanyName.DataBindings.Add(new Binding("Text", DataSource, "Name", true));
            TBCommonFiles.DataBindings.Add(new Binding("Text", DataSource, "CommonFiles", true));
            TBUsername.DataBindings.Add(new Binding("Text", DataSource, "CompanyUsername", true));
            TBPassword.DataBindings.Add(new Binding("Text", DataSource, "CompanyPassword", true));
            // Items are built from the enum type of the current value, with Key as the stored
            // value and Value as the display text. This must run before the SelectedValue binding
            // below so that the bound value can match an item.
            CBSQLAuthMode.DataSource = EnumHelper.ToList(DataSource.CompanySQLAuthMode.GetType());
            CBSQLAuthMode.DisplayMember = "Value";
            CBSQLAuthMode.ValueMember = "Key";
            // These two bindings leave formatting off, unlike the text bindings around them.
            TBSQLUsername.DataBindings.Add(new Binding("Text", DataSource, "CompanySQLUsername"));
            TBSQLPassword.DataBindings.Add(new Binding("Text", DataSource, "CompanySQLPassword"));

            CBSQLAuthMode.DataBindings.Add(new Binding("SelectedValue", DataSource, "CompanySQLAuthMode"));

            TBEndCustomerId.DataBindings.Add(new Binding("Text", DataSource, "EndCustomerId", true));
            TBDefaultPaymentTerm.DataBindings.Add(new Binding("Text", DataSource, "DefaultPaymentCode", true));
            TBExcludedPaymentTerms.DataBindings.Add(new Binding("Text", DataSource, "ExcludedPaymentTerms", true));

            // OnPropertyChanged pushes each change to the profile immediately instead of waiting
            // for validation.
            tbMaximumDocumentAgeReminderInkasso.DataBindings.Add(new Binding("Text", DataSource, "MaximumDocumentAgeReminderInkasso", true, DataSourceUpdateMode.OnPropertyChanged));
            TBInvoicePayTermsFilter.DataBindings.Add(new Binding("Text", DataSource, "PaymentsTerms_InvoiceFilter", true));
            tbMaximumDocumentAgeCustomerInvoices.DataBindings.Add(new Binding("Text", DataSource, "MaximumDocumentAgeCustomerInvoices", true, DataSourceUpdateMode.OnPropertyChanged));

            MinimunValueForReminderTB.DataBindings.Add(new Binding("Text", DataSource, "MinimumBalance", true));
            RemindersFeeTB.DataBindings.Add(new Binding("Text", DataSource, "ReminderFee", true));
            // The box is read-only, so this binding in practice only displays the stored
            // timestamp.
            TBLastRun.DataBindings.Add(new Binding("Text", DataSource, "PaymentTimeStamp", true));
            TBMaximumDocumentAgePaymentStates.DataBindings.Add(new Binding("Text", DataSource, "MaximumDocumentAgePaymentStates", true, DataSourceUpdateMode.OnPropertyChanged));

            txtReminderThresholdInDays.DataBindings.Add(new Binding("Text", DataSource, "ReminderThresholdInDays", true));
            txtInkassoTimeThresholdInDays.DataBindings.Add(new Binding("Text", DataSource, "InkassoTimeThresholdInDays", true));

            // Date pickers bind Value, so the profile dates follow each calendar pick at once.
            fromDateTimeCustomerInvoices.DataBindings.Add(new Binding("Value", DataSource, "InvoicesFromDate", true, DataSourceUpdateMode.OnPropertyChanged));
            toDateTimeCustomerInvoices.DataBindings.Add(new Binding("Value", DataSource, "InvoicesToDate", true, DataSourceUpdateMode.OnPropertyChanged));
            fromDateTimeRemindersInkasso.DataBindings.Add(new Binding("Value", DataSource, "RemindersAndInkasooFromDate", true, DataSourceUpdateMode.OnPropertyChanged));
            toDateTimeRemindersInkasso.DataBindings.Add(new Binding("Value", DataSource, "RemindersAndInkasooToDate", true, DataSourceUpdateMode.OnPropertyChanged));
            TBMaximumDocumentAgePayments.DataBindings.Add(new Binding("Text", DataSource, "MaximumDocumentAgePayments", true, DataSourceUpdateMode.OnPropertyChanged));
            cbSendEmailWhenFailedPayment.DataBindings.Add(new Binding("Checked", DataSource, "SendEmailWhenFailedPayment", true, DataSourceUpdateMode.OnPropertyChanged));

            //Inkasso
            fromDateInkassoModule.DataBindings.Add(new Binding("Value", DataSource, "InkassoModuleFromDate", true, DataSourceUpdateMode.OnPropertyChanged));
            toDateInkassoModule.DataBindings.Add(new Binding("Value", DataSource, "InkassoModuleToDate", true, DataSourceUpdateMode.OnPropertyChanged));
            tbMinAmountInkassoModule.DataBindings.Add(new Binding("Text", DataSource, "MinimumBalanceInkassoModule", true, DataSourceUpdateMode.OnPropertyChanged));
            TBMaximumDocumentAgeInkassoModule.DataBindings.Add(new Binding("Text", DataSource, "MaximumDocumentAgeInkassoModule", true, DataSourceUpdateMode.OnPropertyChanged));

            tbNrOfRemindersBeforeInkassoModule.DataBindings.Add(new Binding("Text", DataSource, "Nr_Of_Remininders_Before_InkasoModule", true, DataSourceUpdateMode.OnPropertyChanged));
            tbDaysRemindersToInkassoModule.DataBindings.Add(new Binding("Text", DataSource, "Days_From_Reminders_To_InkassoModule", true, DataSourceUpdateMode.OnPropertyChanged));

        }

        private void SelectCommonFolderBtn_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Sökväg till gemensamma filer";
            // Starts from the stored profile value, unlike the company-path button, which reads
            // the text box.
            folderBrowserDialog1.SelectedPath = DataSource.CommonFiles;

            if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
            {
                DataSource.CommonFiles = folderBrowserDialog1.SelectedPath;
            }
        }

        private void buttonTESTSQL_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabling blocks a second click while the blocking calls run. The finally below
                // always re-enables it. A green left by an earlier test goes, so only this test's
                // success shows.
                if (sender is Button)
                    (sender as Button).Enabled = false;
                if (sender is Button)
                    (sender as Button).ResetBackColor();

                // Unboxing a null SelectedValue to the enum throws when nothing is selected. The
                // outer catch reports that in tbSQLResult.
                AdkUtils.InitDefaultSQLHelper(TBCompanyPath.Text, (IntegrationSqlAuthModes)CBSQLAuthMode.SelectedValue, TBSQLUsername.Text, TBSQLPassword.Text);
                // Records the connection string built from the settings just applied, under the
                // key "ODBC".
                EnvInfo.Add("ODBC", AdkUtils.GetCurrentCompanyConnectionString(false));
                try
                {
                    // The inner try keeps a failed name query apart from a failed setup. Both
                    // paths leave the message in tbSQLResult, and the button turns green only on
                    // success.
                    tbSQLResult.Text = AdkUtils.GetCompanyNameFromSQL();
                    if (sender is Button)
                        (sender as Button).BackColor = System.Drawing.Color.PaleGreen;
                }
                catch (Exception ex)
                {
                    tbSQLResult.Text = ex.Message;
                }
            }
            catch (Exception ex)
            {
                tbSQLResult.Text = ex.Message;
            }
            finally
            {
                if (sender is Button)
                    (sender as Button).Enabled = true;
            }
        }
    }
}
