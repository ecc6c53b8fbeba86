/*
 * Lets the user edit a CommonSettings object held in the designer's bindingsource: the folder
 * pickers write the chosen paths into that object, and Load binds the credential boxes and the SQL
 * authentication list to its properties. The two test buttons and the install button call virtual
 * hooks that return false or do nothing here, so a subclass has to override them. Load casts
 * bindingsource.DataSource to CommonSettings and reads CompanySQLAuthModes, so a CommonSettings
 * instance must be assigned as DataSource before the control loads.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;

using CalraNor;
using CalraNor.Models;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace RenraRa.UserControls
{
    public partial class VismaSettingsControl : UserControl
    {
        /// <summary>
        /// This is a list of available AdkMenuItems to add to the systems menu
        /// </summary>
        public AdkMenuItem[] AdkMenuItems { get; set; }

        public VismaSettingsControl()
        {
            InitializeComponent();
        }

        private void BtnSelectVismaPath_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Sökväg till ditt Visma-företag";
            folderBrowserDialog1.SelectedPath = TBCompanyPath.Text;

            // Only this picker falls back to a default folder when the box is empty or whitespace;
            // the other two open at whatever text the box holds.
            if (string.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath)) folderBrowserDialog1.SelectedPath = "C:\\ProgramData\\SPCS\\SPCS Administration\\Företag";

            if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
            {
                ((CommonSettings)bindingsource.DataSource).CompanyPath = folderBrowserDialog1.SelectedPath;
            }
        }

        private void SelectCommonFilesButton_Clicked(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Sökväg till Visma Administrations Installationsmapp";
            folderBrowserDialog1.SelectedPath = TBCommonFiles.Text;

            if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
            {
                ((CommonSettings)bindingsource.DataSource).CommonFiles = folderBrowserDialog1.SelectedPath;
            }
        }

        private void BtnSelectAdkDLLPath_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Sökväg till de gemensamma filerna";
            folderBrowserDialog1.SelectedPath = TBIntegrationPath.Text;

            if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
            {
                ((CommonSettings)bindingsource.DataSource).ProgramPath = folderBrowserDialog1.SelectedPath;
            }
        }

        private void BtnTestConnection_Click(object sender, EventArgs e)
        {
            // The base TestConnection always returns false, so the button turns green only when a
            // subclass overrides it. A later failure never resets the colour.
            if (TestConnection())
            {
                if (sender is Button)
                    (sender as Button).BackColor = Color.PaleGreen;
            }
        }

        /// <summary>
        /// Override point for the company connection test behind the "Hämta namn på företag"
        /// button.
        /// </summary>
        public virtual bool TestConnection() { return false; }

        private void BtnInstallIntegrationMenu_Click(object sender, EventArgs e)
        {
            InstallIntegrationMeny();
        }

        public virtual void InstallIntegrationMeny() { }

        private void VismaSettingsControl_Load(object sender, EventArgs e)
        {
            CommonSettings cs = (this.bindingsource.DataSource as CommonSettings);

            TBUsername.DataBindings.Add(new Binding("Text", bindingsource, "CompanyUsername"));
            TBPassword.DataBindings.Add(new Binding("Text", bindingsource, "CompanyPassword"));

            // The list is filled before the SelectedValue binding below is added, so the bound
            // CompanySQLAuthModeAsInt can be matched against each item's Key while the combo
            // displays its Value.
            CBSQLAuthMode.DataSource = cs.CompanySQLAuthModes;
            CBSQLAuthMode.DisplayMember = "Value";
            CBSQLAuthMode.ValueMember = "Key";

            TBSQLUsername.DataBindings.Add(new Binding("Text", bindingsource, "CompanySQLUsername"));
            TBSQLPassword.DataBindings.Add(new Binding("Text", bindingsource, "CompanySQLPassword"));
            CBSQLAuthMode.DataBindings.Add(new Binding("SelectedValue", bindingsource, "CompanySQLAuthModeAsInt"));

            // The install button starts hidden in the designer and is shown only when AdkMenuItems
            // is non-null and has at least one item.
            btnInstallIntegrationMenu.Visible = AdkMenuItems != null && AdkMenuItems.Any();
        }

        private void buttonTESTSQL_Click(object sender, EventArgs e)
        {
            // The button stays disabled while TestSQL runs, so it can't be pressed again during
            // the test.
            if (sender is Button)
                (sender as Button).Enabled = false; // Disabled until connection tested
            if (TestSQL())
            {
                if (sender is Button)
                    (sender as Button).BackColor = Color.PaleGreen;
            }
            if (sender is Button)
                (sender as Button).Enabled = true; // Re-enabled after connection test
        }

        public virtual bool TestSQL() { return false; }
    }
}
