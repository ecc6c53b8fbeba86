namespace RenraRa.UserControls
{
    partial class VismaSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AdminGroupBox = new System.Windows.Forms.GroupBox();
            this.btnInstallIntegrationMenu = new System.Windows.Forms.Button();
            this.btnSelectAdkDLLPath = new System.Windows.Forms.Button();
            this.TBIntegrationPath = new System.Windows.Forms.TextBox();
            this.bindingsource = new System.Windows.Forms.BindingSource(this.components);
            this.IntegrationPathLabel = new System.Windows.Forms.Label();
            this.SelectCommonFilesButton = new System.Windows.Forms.Button();
            this.TBCommonFiles = new System.Windows.Forms.TextBox();
            this.CommonFilesLabel = new System.Windows.Forms.Label();
            this.TBCompanyName = new System.Windows.Forms.TextBox();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.TBPassword = new System.Windows.Forms.TextBox();
            this.PwLabel = new System.Windows.Forms.Label();
            this.TBUsername = new System.Windows.Forms.TextBox();
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.btnSelectVismaPath = new System.Windows.Forms.Button();
            this.TBCompanyPath = new System.Windows.Forms.TextBox();
            this.CompanyFolderLabel = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SqlSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.tbSQLResult = new System.Windows.Forms.TextBox();
            this.buttonTESTSQL = new System.Windows.Forms.Button();
            this.TBSQLPassword = new System.Windows.Forms.TextBox();
            this.SqlPWLabel = new System.Windows.Forms.Label();
            this.TBSQLUsername = new System.Windows.Forms.TextBox();
            this.SqlUserLabel = new System.Windows.Forms.Label();
            this.CBSQLAuthMode = new System.Windows.Forms.ComboBox();
            this.AuthMethodLabel = new System.Windows.Forms.Label();
            this.AdminGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingsource)).BeginInit();
            this.SqlSettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // AdminGroupBox
            // 
            this.AdminGroupBox.Controls.Add(this.btnInstallIntegrationMenu);
            this.AdminGroupBox.Controls.Add(this.btnSelectAdkDLLPath);
            this.AdminGroupBox.Controls.Add(this.TBIntegrationPath);
            this.AdminGroupBox.Controls.Add(this.IntegrationPathLabel);
            this.AdminGroupBox.Controls.Add(this.SelectCommonFilesButton);
            this.AdminGroupBox.Controls.Add(this.TBCommonFiles);
            this.AdminGroupBox.Controls.Add(this.CommonFilesLabel);
            this.AdminGroupBox.Controls.Add(this.TBCompanyName);
            this.AdminGroupBox.Controls.Add(this.btnTestConnection);
            this.AdminGroupBox.Controls.Add(this.TBPassword);
            this.AdminGroupBox.Controls.Add(this.PwLabel);
            this.AdminGroupBox.Controls.Add(this.TBUsername);
            this.AdminGroupBox.Controls.Add(this.UserNameLabel);
            this.AdminGroupBox.Controls.Add(this.btnSelectVismaPath);
            this.AdminGroupBox.Controls.Add(this.TBCompanyPath);
            this.AdminGroupBox.Controls.Add(this.CompanyFolderLabel);
            this.AdminGroupBox.Location = new System.Drawing.Point(0, 1);
            this.AdminGroupBox.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.AdminGroupBox.Name = "AdminGroupBox";
            this.AdminGroupBox.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.AdminGroupBox.Size = new System.Drawing.Size(532, 466);
            this.AdminGroupBox.TabIndex = 0;
            this.AdminGroupBox.TabStop = false;
            this.AdminGroupBox.Text = "Visma Administration";
            // 
            // btnInstallIntegrationMenu
            // 
            this.btnInstallIntegrationMenu.Location = new System.Drawing.Point(28, 404);
            this.btnInstallIntegrationMenu.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnInstallIntegrationMenu.Name = "btnInstallIntegrationMenu";
            this.btnInstallIntegrationMenu.Size = new System.Drawing.Size(168, 46);
            this.btnInstallIntegrationMenu.TabIndex = 15;
            this.btnInstallIntegrationMenu.Text = "Installera integrationsmeny";
            this.btnInstallIntegrationMenu.UseVisualStyleBackColor = true;
            this.btnInstallIntegrationMenu.Visible = false;
            this.btnInstallIntegrationMenu.Click += new System.EventHandler(this.BtnInstallIntegrationMenu_Click);
            // 
            // btnSelectAdkDLLPath
            // 
            this.btnSelectAdkDLLPath.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectAdkDLLPath.Location = new System.Drawing.Point(343, 360);
            this.btnSelectAdkDLLPath.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnSelectAdkDLLPath.Name = "btnSelectAdkDLLPath";
            this.btnSelectAdkDLLPath.Size = new System.Drawing.Size(105, 46);
            this.btnSelectAdkDLLPath.TabIndex = 14;
            this.btnSelectAdkDLLPath.Text = "Bl&äddra";
            this.btnSelectAdkDLLPath.UseVisualStyleBackColor = false;
            this.btnSelectAdkDLLPath.Click += new System.EventHandler(this.BtnSelectAdkDLLPath_Click);
            // 
            // TBIntegrationPath
            // 
            this.TBIntegrationPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingsource, "ProgramPath", true));
            this.TBIntegrationPath.Location = new System.Drawing.Point(28, 331);
            this.TBIntegrationPath.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.TBIntegrationPath.Name = "TBIntegrationPath";
            this.TBIntegrationPath.Size = new System.Drawing.Size(424, 23);
            this.TBIntegrationPath.TabIndex = 13;
            // 
            // bindingsource
            // 
            this.bindingsource.DataSource = typeof(CalraNor.Models.CommonSettings);
            // 
            // IntegrationPathLabel
            // 
            this.IntegrationPathLabel.AutoSize = true;
            this.IntegrationPathLabel.Location = new System.Drawing.Point(28, 314);
            this.IntegrationPathLabel.Margin = new System.Windows.Forms.Padding(0);
            this.IntegrationPathLabel.Name = "IntegrationPathLabel";
            this.IntegrationPathLabel.Size = new System.Drawing.Size(275, 15);
            this.IntegrationPathLabel.TabIndex = 12;
            this.IntegrationPathLabel.Text = "Visma Integration - Används om Integration strular";
            // 
            // SelectCommonFilesButton
            // 
            this.SelectCommonFilesButton.BackColor = System.Drawing.SystemColors.Control;
            this.SelectCommonFilesButton.Location = new System.Drawing.Point(343, 271);
            this.SelectCommonFilesButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.SelectCommonFilesButton.Name = "SelectCommonFilesButton";
            this.SelectCommonFilesButton.Size = new System.Drawing.Size(105, 46);
            this.SelectCommonFilesButton.TabIndex = 11;
            this.SelectCommonFilesButton.Text = "Bl&äddra";
            this.SelectCommonFilesButton.UseVisualStyleBackColor = false;
            this.SelectCommonFilesButton.Click += new System.EventHandler(this.SelectCommonFilesButton_Clicked);
            // 
            // TBCommonFiles
            // 
            this.TBCommonFiles.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingsource, "CommonFiles", true));
            this.TBCommonFiles.Location = new System.Drawing.Point(28, 241);
            this.TBCommonFiles.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.TBCommonFiles.Name = "TBCommonFiles";
            this.TBCommonFiles.Size = new System.Drawing.Size(424, 23);
            this.TBCommonFiles.TabIndex = 10;
            // 
            // CommonFilesLabel
            // 
            this.CommonFilesLabel.AutoSize = true;
            this.CommonFilesLabel.Location = new System.Drawing.Point(28, 224);
            this.CommonFilesLabel.Margin = new System.Windows.Forms.Padding(0);
            this.CommonFilesLabel.Name = "CommonFilesLabel";
            this.CommonFilesLabel.Size = new System.Drawing.Size(280, 15);
            this.CommonFilesLabel.TabIndex = 9;
            this.CommonFilesLabel.Text = "Visma Administrations mapp för gemensamma filer";
            // 
            // TBCompanyName
            // 
            this.TBCompanyName.AccessibleName = "Anslutet företag";
            this.TBCompanyName.Location = new System.Drawing.Point(28, 134);
            this.TBCompanyName.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.TBCompanyName.Name = "TBCompanyName";
            this.TBCompanyName.Size = new System.Drawing.Size(312, 23);
            this.TBCompanyName.TabIndex = 8;
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point(343, 135);
            this.btnTestConnection.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(105, 46);
            this.btnTestConnection.TabIndex = 7;
            this.btnTestConnection.Text = "Hämta namn\r\npå företag";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.BtnTestConnection_Click);
            // 
            // TBPassword
            // 
            this.TBPassword.Location = new System.Drawing.Point(98, 104);
            this.TBPassword.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.TBPassword.Name = "TBPassword";
            this.TBPassword.PasswordChar = '*';
            this.TBPassword.Size = new System.Drawing.Size(235, 23);
            this.TBPassword.TabIndex = 6;
            // 
            // PwLabel
            // 
            this.PwLabel.AutoSize = true;
            this.PwLabel.Location = new System.Drawing.Point(28, 106);
            this.PwLabel.Margin = new System.Windows.Forms.Padding(0);
            this.PwLabel.Name = "PwLabel";
            this.PwLabel.Size = new System.Drawing.Size(56, 15);
            this.PwLabel.TabIndex = 5;
            this.PwLabel.Text = "Lösenord";
            // 
            // TBUsername
            // 
            this.TBUsername.Location = new System.Drawing.Point(98, 76);
            this.TBUsername.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.TBUsername.Name = "TBUsername";
            this.TBUsername.Size = new System.Drawing.Size(235, 23);
            this.TBUsername.TabIndex = 4;
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.AutoSize = true;
            this.UserNameLabel.Location = new System.Drawing.Point(28, 76);
            this.UserNameLabel.Margin = new System.Windows.Forms.Padding(0);
            this.UserNameLabel.Name = "UserNameLabel";
            this.UserNameLabel.Size = new System.Drawing.Size(64, 15);
            this.UserNameLabel.TabIndex = 3;
            this.UserNameLabel.Text = "Användare";
            // 
            // btnSelectVismaPath
            // 
            this.btnSelectVismaPath.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectVismaPath.Location = new System.Drawing.Point(343, 76);
            this.btnSelectVismaPath.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnSelectVismaPath.Name = "btnSelectVismaPath";
            this.btnSelectVismaPath.Size = new System.Drawing.Size(105, 46);
            this.btnSelectVismaPath.TabIndex = 2;
            this.btnSelectVismaPath.Text = "Bl&äddra";
            this.btnSelectVismaPath.UseVisualStyleBackColor = false;
            this.btnSelectVismaPath.Click += new System.EventHandler(this.BtnSelectVismaPath_Click);
            // 
            // TBCompanyPath
            // 
            this.TBCompanyPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingsource, "CompanyPath", true));
            this.TBCompanyPath.Location = new System.Drawing.Point(28, 46);
            this.TBCompanyPath.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.TBCompanyPath.Name = "TBCompanyPath";
            this.TBCompanyPath.Size = new System.Drawing.Size(424, 23);
            this.TBCompanyPath.TabIndex = 1;
            // 
            // CompanyFolderLabel
            // 
            this.CompanyFolderLabel.AutoSize = true;
            this.CompanyFolderLabel.Location = new System.Drawing.Point(28, 29);
            this.CompanyFolderLabel.Margin = new System.Windows.Forms.Padding(0);
            this.CompanyFolderLabel.Name = "CompanyFolderLabel";
            this.CompanyFolderLabel.Size = new System.Drawing.Size(208, 15);
            this.CompanyFolderLabel.TabIndex = 0;
            this.CompanyFolderLabel.Text = "Visma Administration - Företagsmapp";
            // 
            // SqlSettingsGroupBox
            // 
            this.SqlSettingsGroupBox.Controls.Add(this.tbSQLResult);
            this.SqlSettingsGroupBox.Controls.Add(this.buttonTESTSQL);
            this.SqlSettingsGroupBox.Controls.Add(this.TBSQLPassword);
            this.SqlSettingsGroupBox.Controls.Add(this.SqlPWLabel);
            this.SqlSettingsGroupBox.Controls.Add(this.TBSQLUsername);
            this.SqlSettingsGroupBox.Controls.Add(this.SqlUserLabel);
            this.SqlSettingsGroupBox.Controls.Add(this.CBSQLAuthMode);
            this.SqlSettingsGroupBox.Controls.Add(this.AuthMethodLabel);
            this.SqlSettingsGroupBox.Location = new System.Drawing.Point(0, 480);
            this.SqlSettingsGroupBox.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.SqlSettingsGroupBox.Name = "SqlSettingsGroupBox";
            this.SqlSettingsGroupBox.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.SqlSettingsGroupBox.Size = new System.Drawing.Size(469, 166);
            this.SqlSettingsGroupBox.TabIndex = 1;
            this.SqlSettingsGroupBox.TabStop = false;
            this.SqlSettingsGroupBox.Text = "SQL";
            // 
            // tbSQLResult
            // 
            this.tbSQLResult.AccessibleName = "Anslutet företag via SQL";
            this.tbSQLResult.Location = new System.Drawing.Point(21, 106);
            this.tbSQLResult.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbSQLResult.Name = "tbSQLResult";
            this.tbSQLResult.Size = new System.Drawing.Size(305, 23);
            this.tbSQLResult.TabIndex = 7;
            // 
            // buttonTESTSQL
            // 
            this.buttonTESTSQL.Location = new System.Drawing.Point(343, 16);
            this.buttonTESTSQL.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.buttonTESTSQL.Name = "buttonTESTSQL";
            this.buttonTESTSQL.Size = new System.Drawing.Size(105, 46);
            this.buttonTESTSQL.TabIndex = 6;
            this.buttonTESTSQL.Text = "Hämta namn\r\npå företag";
            this.buttonTESTSQL.UseVisualStyleBackColor = true;
            this.buttonTESTSQL.Click += new System.EventHandler(this.buttonTESTSQL_Click);
            // 
            // TBSQLPassword
            // 
            this.TBSQLPassword.Location = new System.Drawing.Point(112, 76);
            this.TBSQLPassword.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.TBSQLPassword.Name = "TBSQLPassword";
            this.TBSQLPassword.PasswordChar = '*';
            this.TBSQLPassword.Size = new System.Drawing.Size(214, 23);
            this.TBSQLPassword.TabIndex = 5;
            // 
            // SqlPWLabel
            // 
            this.SqlPWLabel.AutoSize = true;
            this.SqlPWLabel.Location = new System.Drawing.Point(28, 76);
            this.SqlPWLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SqlPWLabel.Name = "SqlPWLabel";
            this.SqlPWLabel.Size = new System.Drawing.Size(56, 15);
            this.SqlPWLabel.TabIndex = 4;
            this.SqlPWLabel.Text = "Lösenord";
            // 
            // TBSQLUsername
            // 
            this.TBSQLUsername.Location = new System.Drawing.Point(112, 46);
            this.TBSQLUsername.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.TBSQLUsername.Name = "TBSQLUsername";
            this.TBSQLUsername.Size = new System.Drawing.Size(214, 23);
            this.TBSQLUsername.TabIndex = 3;
            // 
            // SqlUserLabel
            // 
            this.SqlUserLabel.AutoSize = true;
            this.SqlUserLabel.Location = new System.Drawing.Point(21, 46);
            this.SqlUserLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SqlUserLabel.Name = "SqlUserLabel";
            this.SqlUserLabel.Size = new System.Drawing.Size(64, 15);
            this.SqlUserLabel.TabIndex = 2;
            this.SqlUserLabel.Text = "Användare";
            // 
            // CBSQLAuthMode
            // 
            this.CBSQLAuthMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBSQLAuthMode.FormattingEnabled = true;
            this.CBSQLAuthMode.Location = new System.Drawing.Point(112, 15);
            this.CBSQLAuthMode.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.CBSQLAuthMode.Name = "CBSQLAuthMode";
            this.CBSQLAuthMode.Size = new System.Drawing.Size(214, 23);
            this.CBSQLAuthMode.TabIndex = 1;
            // 
            // AuthMethodLabel
            // 
            this.AuthMethodLabel.AutoSize = true;
            this.AuthMethodLabel.Location = new System.Drawing.Point(21, 16);
            this.AuthMethodLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AuthMethodLabel.Name = "AuthMethodLabel";
            this.AuthMethodLabel.Size = new System.Drawing.Size(78, 15);
            this.AuthMethodLabel.TabIndex = 0;
            this.AuthMethodLabel.Text = "Autentisering";
            // 
            // VismaSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SqlSettingsGroupBox);
            this.Controls.Add(this.AdminGroupBox);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.Name = "VismaSettingsControl";
            this.Size = new System.Drawing.Size(518, 786);
            this.Load += new System.EventHandler(this.VismaSettingsControl_Load);
            this.AdminGroupBox.ResumeLayout(false);
            this.AdminGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingsource)).EndInit();
            this.SqlSettingsGroupBox.ResumeLayout(false);
            this.SqlSettingsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox AdminGroupBox;
        private System.Windows.Forms.Label CommonFilesLabel;
        private System.Windows.Forms.Button SelectCommonFilesButton;
        protected System.Windows.Forms.TextBox TBCommonFiles;
        protected System.Windows.Forms.Button btnInstallIntegrationMenu;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.TextBox TBIntegrationPath;
        private System.Windows.Forms.Label IntegrationPathLabel;
        private System.Windows.Forms.Button btnSelectAdkDLLPath;
        private System.Windows.Forms.Label CompanyFolderLabel;
        private System.Windows.Forms.Button btnSelectVismaPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        public System.Windows.Forms.BindingSource bindingsource;
        protected System.Windows.Forms.TextBox TBCompanyPath;
        protected System.Windows.Forms.TextBox TBPassword;
        protected System.Windows.Forms.TextBox TBUsername;
        private System.Windows.Forms.Label PwLabel;
        private System.Windows.Forms.Label UserNameLabel;
        protected System.Windows.Forms.TextBox TBCompanyName;
        private System.Windows.Forms.GroupBox SqlSettingsGroupBox;
        protected System.Windows.Forms.TextBox tbSQLResult;
        private System.Windows.Forms.Button buttonTESTSQL;
        private System.Windows.Forms.Label AuthMethodLabel;
        protected System.Windows.Forms.ComboBox CBSQLAuthMode;
        protected System.Windows.Forms.TextBox TBSQLPassword;
        protected System.Windows.Forms.TextBox TBSQLUsername;
        private System.Windows.Forms.Label SqlPWLabel;
        private System.Windows.Forms.Label SqlUserLabel;
    }
}
