namespace Calsato.UserControls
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
            this.TBCompanyName = new System.Windows.Forms.TextBox();
            this.TBPassword = new System.Windows.Forms.TextBox();
            this.TBUsername = new System.Windows.Forms.TextBox();
            this.PwLabel = new System.Windows.Forms.Label();
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.TBCompanyPath = new System.Windows.Forms.TextBox();
            this.bindingsource = new System.Windows.Forms.BindingSource(this.components);
            this.CommonFilesLabel = new System.Windows.Forms.Label();
            this.SelectCommonFilesButton = new System.Windows.Forms.Button();
            this.TBCommonFiles = new System.Windows.Forms.TextBox();
            this.btnInstallIntegrationMenu = new System.Windows.Forms.Button();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.TBIntegrationPath = new System.Windows.Forms.TextBox();
            this.IntegrationPathLabel = new System.Windows.Forms.Label();
            this.btnSelectAdkDLLPath = new System.Windows.Forms.Button();
            this.CompanyFolderLabel = new System.Windows.Forms.Label();
            this.btnSelectVismaPath = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tbSQLResult = new System.Windows.Forms.TextBox();
            this.buttonTESTSQL = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.CBSQLAuthMode = new System.Windows.Forms.ComboBox();
            this.TBSQLPassword = new System.Windows.Forms.TextBox();
            this.TBSQLUsername = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.TestModeChk = new System.Windows.Forms.CheckBox();
            this.AdminGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingsource)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // AdminGroupBox
            // 
            this.AdminGroupBox.Controls.Add(this.TBCompanyName);
            this.AdminGroupBox.Controls.Add(this.TBPassword);
            this.AdminGroupBox.Controls.Add(this.TBUsername);
            this.AdminGroupBox.Controls.Add(this.PwLabel);
            this.AdminGroupBox.Controls.Add(this.UserNameLabel);
            this.AdminGroupBox.Controls.Add(this.TBCompanyPath);
            this.AdminGroupBox.Controls.Add(this.CommonFilesLabel);
            this.AdminGroupBox.Controls.Add(this.SelectCommonFilesButton);
            this.AdminGroupBox.Controls.Add(this.TBCommonFiles);
            this.AdminGroupBox.Controls.Add(this.btnInstallIntegrationMenu);
            this.AdminGroupBox.Controls.Add(this.btnTestConnection);
            this.AdminGroupBox.Controls.Add(this.TBIntegrationPath);
            this.AdminGroupBox.Controls.Add(this.IntegrationPathLabel);
            this.AdminGroupBox.Controls.Add(this.btnSelectAdkDLLPath);
            this.AdminGroupBox.Controls.Add(this.CompanyFolderLabel);
            this.AdminGroupBox.Controls.Add(this.btnSelectVismaPath);
            this.AdminGroupBox.Location = new System.Drawing.Point(3, 3);
            this.AdminGroupBox.Name = "AdminGroupBox";
            this.AdminGroupBox.Size = new System.Drawing.Size(404, 381);
            this.AdminGroupBox.TabIndex = 0;
            this.AdminGroupBox.TabStop = false;
            this.AdminGroupBox.Text = "Visma Administration";
            // 
            // TBCompanyName
            // 
            this.TBCompanyName.AccessibleDescription = "";
            this.TBCompanyName.AccessibleName = "Anslutet företag";
            this.TBCompanyName.Location = new System.Drawing.Point(22, 115);
            this.TBCompanyName.Name = "TBCompanyName";
            this.TBCompanyName.Size = new System.Drawing.Size(267, 20);
            this.TBCompanyName.TabIndex = 5;
            // 
            // TBPassword
            // 
            this.TBPassword.AccessibleDescription = "";
            this.TBPassword.AccessibleName = "Lösenord";
            this.TBPassword.Location = new System.Drawing.Point(86, 89);
            this.TBPassword.Name = "TBPassword";
            this.TBPassword.PasswordChar = '*';
            this.TBPassword.Size = new System.Drawing.Size(203, 20);
            this.TBPassword.TabIndex = 3;
            // 
            // TBUsername
            // 
            this.TBUsername.AccessibleDescription = "";
            this.TBUsername.AccessibleName = "Användarnamn";
            this.TBUsername.Location = new System.Drawing.Point(86, 67);
            this.TBUsername.Name = "TBUsername";
            this.TBUsername.Size = new System.Drawing.Size(203, 20);
            this.TBUsername.TabIndex = 2;
            // 
            // PwLabel
            // 
            this.PwLabel.AutoSize = true;
            this.PwLabel.Location = new System.Drawing.Point(22, 92);
            this.PwLabel.Name = "PwLabel";
            this.PwLabel.Size = new System.Drawing.Size(51, 13);
            this.PwLabel.TabIndex = 17;
            this.PwLabel.Text = "Lösenord";
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.AutoSize = true;
            this.UserNameLabel.Location = new System.Drawing.Point(22, 70);
            this.UserNameLabel.Name = "UserNameLabel";
            this.UserNameLabel.Size = new System.Drawing.Size(59, 13);
            this.UserNameLabel.TabIndex = 16;
            this.UserNameLabel.Text = "Användare";
            // 
            // TBCompanyPath
            // 
            this.TBCompanyPath.AccessibleDescription = "";
            this.TBCompanyPath.AccessibleName = "Sökväg till företag";
            this.TBCompanyPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingsource, "CompanyPath", true));
            this.TBCompanyPath.Location = new System.Drawing.Point(22, 41);
            this.TBCompanyPath.Name = "TBCompanyPath";
            this.TBCompanyPath.Size = new System.Drawing.Size(365, 20);
            this.TBCompanyPath.TabIndex = 0;
            // 
            // bindingsource
            // 
            this.bindingsource.DataSource = typeof(Calsato.DataTypes.StdAppSettings);
            // 
            // CommonFilesLabel
            // 
            this.CommonFilesLabel.AutoSize = true;
            this.CommonFilesLabel.Location = new System.Drawing.Point(22, 168);
            this.CommonFilesLabel.Name = "CommonFilesLabel";
            this.CommonFilesLabel.Size = new System.Drawing.Size(239, 13);
            this.CommonFilesLabel.TabIndex = 11;
            this.CommonFilesLabel.Text = "Visma Administrations mapp för gemensamma filer";
            // 
            // SelectCommonFilesButton
            // 
            this.SelectCommonFilesButton.BackColor = System.Drawing.SystemColors.Control;
            this.SelectCommonFilesButton.Location = new System.Drawing.Point(295, 210);
            this.SelectCommonFilesButton.Name = "SelectCommonFilesButton";
            this.SelectCommonFilesButton.Size = new System.Drawing.Size(92, 42);
            this.SelectCommonFilesButton.TabIndex = 7;
            this.SelectCommonFilesButton.Text = "Bl&äddra";
            this.SelectCommonFilesButton.UseVisualStyleBackColor = false;
            this.SelectCommonFilesButton.Click += new System.EventHandler(this.SelectCommonFilesButton_Clicked);
            // 
            // TBCommonFiles
            // 
            this.TBCommonFiles.AccessibleDescription = "";
            this.TBCommonFiles.AccessibleName = "Sökväg till gemensamma filer";
            this.TBCommonFiles.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingsource, "CommonFiles", true));
            this.TBCommonFiles.Location = new System.Drawing.Point(22, 184);
            this.TBCommonFiles.Name = "TBCommonFiles";
            this.TBCommonFiles.Size = new System.Drawing.Size(365, 20);
            this.TBCommonFiles.TabIndex = 6;
            // 
            // btnInstallIntegrationMenu
            // 
            this.btnInstallIntegrationMenu.Location = new System.Drawing.Point(22, 319);
            this.btnInstallIntegrationMenu.Name = "btnInstallIntegrationMenu";
            this.btnInstallIntegrationMenu.Size = new System.Drawing.Size(144, 42);
            this.btnInstallIntegrationMenu.TabIndex = 10;
            this.btnInstallIntegrationMenu.Text = "Installera integrationsmeny";
            this.btnInstallIntegrationMenu.UseVisualStyleBackColor = true;
            this.btnInstallIntegrationMenu.Click += new System.EventHandler(this.BtnInstallIntegrationMenu_Click);
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point(295, 115);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(92, 42);
            this.btnTestConnection.TabIndex = 4;
            this.btnTestConnection.Text = "Hämta namn\r\npå företag";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.BtnTestConnection_Click);
            // 
            // TBIntegrationPath
            // 
            this.TBIntegrationPath.AccessibleName = "Sökväg till Visma Integration";
            this.TBIntegrationPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingsource, "ProgramPath", true));
            this.TBIntegrationPath.Location = new System.Drawing.Point(22, 263);
            this.TBIntegrationPath.Name = "TBIntegrationPath";
            this.TBIntegrationPath.Size = new System.Drawing.Size(365, 20);
            this.TBIntegrationPath.TabIndex = 8;
            // 
            // IntegrationPathLabel
            // 
            this.IntegrationPathLabel.AccessibleName = "Sökväg till Visma Integration";
            this.IntegrationPathLabel.AutoSize = true;
            this.IntegrationPathLabel.Location = new System.Drawing.Point(22, 245);
            this.IntegrationPathLabel.Name = "IntegrationPathLabel";
            this.IntegrationPathLabel.Size = new System.Drawing.Size(240, 13);
            this.IntegrationPathLabel.TabIndex = 7;
            this.IntegrationPathLabel.Text = "Visma Integration - Används om Integration strular";
            // 
            // btnSelectAdkDLLPath
            // 
            this.btnSelectAdkDLLPath.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectAdkDLLPath.Location = new System.Drawing.Point(295, 287);
            this.btnSelectAdkDLLPath.Name = "btnSelectAdkDLLPath";
            this.btnSelectAdkDLLPath.Size = new System.Drawing.Size(92, 42);
            this.btnSelectAdkDLLPath.TabIndex = 9;
            this.btnSelectAdkDLLPath.Text = "Bl&äddra";
            this.btnSelectAdkDLLPath.UseVisualStyleBackColor = false;
            this.btnSelectAdkDLLPath.Click += new System.EventHandler(this.BtnSelectAdkDLLPath_Click);
            // 
            // CompanyFolderLabel
            // 
            this.CompanyFolderLabel.AutoSize = true;
            this.CompanyFolderLabel.Location = new System.Drawing.Point(22, 25);
            this.CompanyFolderLabel.Name = "CompanyFolderLabel";
            this.CompanyFolderLabel.Size = new System.Drawing.Size(179, 13);
            this.CompanyFolderLabel.TabIndex = 4;
            this.CompanyFolderLabel.Text = "Visma Administration - Företagsmapp";
            // 
            // btnSelectVismaPath
            // 
            this.btnSelectVismaPath.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectVismaPath.Location = new System.Drawing.Point(295, 67);
            this.btnSelectVismaPath.Name = "btnSelectVismaPath";
            this.btnSelectVismaPath.Size = new System.Drawing.Size(92, 42);
            this.btnSelectVismaPath.TabIndex = 1;
            this.btnSelectVismaPath.Text = "Bl&äddra";
            this.btnSelectVismaPath.UseVisualStyleBackColor = false;
            this.btnSelectVismaPath.Click += new System.EventHandler(this.BtnSelectVismaPath_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tbSQLResult);
            this.groupBox3.Controls.Add(this.buttonTESTSQL);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.CBSQLAuthMode);
            this.groupBox3.Controls.Add(this.TBSQLPassword);
            this.groupBox3.Controls.Add(this.TBSQLUsername);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Location = new System.Drawing.Point(3, 390);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(404, 120);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "SQL";
            // 
            // tbSQLResult
            // 
            this.tbSQLResult.AccessibleDescription = "";
            this.tbSQLResult.AccessibleName = "Anslutet företag via SQL";
            this.tbSQLResult.Location = new System.Drawing.Point(16, 92);
            this.tbSQLResult.Name = "tbSQLResult";
            this.tbSQLResult.Size = new System.Drawing.Size(265, 20);
            this.tbSQLResult.TabIndex = 4;
            // 
            // buttonTESTSQL
            // 
            this.buttonTESTSQL.Location = new System.Drawing.Point(297, 14);
            this.buttonTESTSQL.Name = "buttonTESTSQL";
            this.buttonTESTSQL.Size = new System.Drawing.Size(92, 42);
            this.buttonTESTSQL.TabIndex = 3;
            this.buttonTESTSQL.Text = "Hämta namn\r\npå företag";
            this.buttonTESTSQL.UseVisualStyleBackColor = true;
            this.buttonTESTSQL.Click += new System.EventHandler(this.buttonTESTSQL_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 13);
            this.label9.TabIndex = 28;
            this.label9.Text = "Autentisering";
            // 
            // CBSQLAuthMode
            // 
            this.CBSQLAuthMode.AccessibleName = "Anslutningsläge för SQL";
            this.CBSQLAuthMode.FormattingEnabled = true;
            this.CBSQLAuthMode.Location = new System.Drawing.Point(99, 13);
            this.CBSQLAuthMode.Name = "CBSQLAuthMode";
            this.CBSQLAuthMode.Size = new System.Drawing.Size(182, 21);
            this.CBSQLAuthMode.TabIndex = 0;
            // 
            // TBSQLPassword
            // 
            this.TBSQLPassword.AccessibleDescription = "";
            this.TBSQLPassword.AccessibleName = "Lösenord för SQL-användare";
            this.TBSQLPassword.Location = new System.Drawing.Point(99, 66);
            this.TBSQLPassword.Name = "TBSQLPassword";
            this.TBSQLPassword.PasswordChar = '*';
            this.TBSQLPassword.Size = new System.Drawing.Size(182, 20);
            this.TBSQLPassword.TabIndex = 2;
            // 
            // TBSQLUsername
            // 
            this.TBSQLUsername.AccessibleDescription = "";
            this.TBSQLUsername.AccessibleName = "SQL-användare";
            this.TBSQLUsername.Location = new System.Drawing.Point(99, 40);
            this.TBSQLUsername.Name = "TBSQLUsername";
            this.TBSQLUsername.Size = new System.Drawing.Size(182, 20);
            this.TBSQLUsername.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(27, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "Lösenord";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "Användare";
            // 
            // TestModeChk
            // 
            this.TestModeChk.AutoSize = true;
            this.TestModeChk.Location = new System.Drawing.Point(10, 529);
            this.TestModeChk.Name = "TestModeChk";
            this.TestModeChk.Size = new System.Drawing.Size(114, 17);
            this.TestModeChk.TabIndex = 2;
            this.TestModeChk.Text = "Testläge aktiverad";
            this.TestModeChk.UseVisualStyleBackColor = true;
            // 
            // VismaSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.TestModeChk);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.AdminGroupBox);
            this.Name = "VismaSettingsControl";
            this.Size = new System.Drawing.Size(419, 570);
            this.Load += new System.EventHandler(this.VismaSettingsControl_Load);
            this.AdminGroupBox.ResumeLayout(false);
            this.AdminGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingsource)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox AdminGroupBox;
        private System.Windows.Forms.Label CommonFilesLabel;
        private System.Windows.Forms.Button SelectCommonFilesButton;
        private System.Windows.Forms.TextBox TBCommonFiles;
        private System.Windows.Forms.Button btnInstallIntegrationMenu;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.TextBox TBIntegrationPath;
        private System.Windows.Forms.Label IntegrationPathLabel;
        private System.Windows.Forms.Button btnSelectAdkDLLPath;
        private System.Windows.Forms.Label CompanyFolderLabel;
        private System.Windows.Forms.Button btnSelectVismaPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        public System.Windows.Forms.BindingSource bindingsource;
        private System.Windows.Forms.TextBox TBCompanyPath;
        private System.Windows.Forms.TextBox TBPassword;
        private System.Windows.Forms.TextBox TBUsername;
        private System.Windows.Forms.Label PwLabel;
        private System.Windows.Forms.Label UserNameLabel;
        private System.Windows.Forms.TextBox TBCompanyName;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox tbSQLResult;
        private System.Windows.Forms.Button buttonTESTSQL;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox CBSQLAuthMode;
        private System.Windows.Forms.TextBox TBSQLPassword;
        private System.Windows.Forms.TextBox TBSQLUsername;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox TestModeChk;
    }
}
