namespace Calsato.UserControls
{
    partial class ProfileControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.Label CompanyFolderLabel;
        private System.Windows.Forms.Button btnSelectVismaPath;
        private System.Windows.Forms.TextBox TBCompanyPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TextBox TBCompanyName;
        private System.Windows.Forms.Button SelectCommonFolderBtn;
        private System.Windows.Forms.Label CommonFilesLabel;
        private System.Windows.Forms.TextBox TBCommonFiles;
        private System.Windows.Forms.TextBox TBPassword;
        private System.Windows.Forms.TextBox TBUsername;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.Label UserLabel;
        private System.Windows.Forms.TextBox TBEndCustomerId;
        private System.Windows.Forms.Label ExcludedPaymentTermsLabel;
        private System.Windows.Forms.TextBox TBExcludedPaymentTerms;
        private System.Windows.Forms.Label DefaultPaymentTermLabel;
        private System.Windows.Forms.TextBox TBDefaultPaymentTerm;
        private System.Windows.Forms.Label LastRunLabel;
        private System.Windows.Forms.TextBox TBLastRun;
        private System.Windows.Forms.Label MinValueForremindersOrInkassoLabel;
        private System.Windows.Forms.TextBox MinimunValueForReminderTB;
        private System.Windows.Forms.Label ReminderThresholdLabel;
        private System.Windows.Forms.TextBox txtReminderThresholdInDays;
        private System.Windows.Forms.Label InkassoThresholdLabel;
        private System.Windows.Forms.TextBox txtInkassoTimeThresholdInDays;
        private System.Windows.Forms.GroupBox SQLSettingsGroupbox;
        private System.Windows.Forms.TextBox tbSQLResult;
        private System.Windows.Forms.Button buttonTESTSQL;
        private System.Windows.Forms.ComboBox CBSQLAuthMode;
        private System.Windows.Forms.TextBox TBSQLPassword;
        private System.Windows.Forms.TextBox TBSQLUsername;
        private System.Windows.Forms.Label SQLPsswordLabel;
        private System.Windows.Forms.Label SQLUserLabel;
        private System.Windows.Forms.Label SQLAuthLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TBInvoicePayTermsFilter;
        private System.Windows.Forms.GroupBox gbReminders;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker fromDateTimeRemindersInkasso;
        private System.Windows.Forms.DateTimePicker toDateTimeRemindersInkasso;
        private System.Windows.Forms.GroupBox gbInvoices;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker fromDateTimeCustomerInvoices;
        private System.Windows.Forms.DateTimePicker toDateTimeCustomerInvoices;
        private System.Windows.Forms.CheckBox cbSendEmailWhenFailedPayment;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox RemindersFeeTB;
        private System.Windows.Forms.GroupBox gbPayments;
        private System.Windows.Forms.GroupBox gbPaymentInfo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbMaximumDocumentAgeReminderInkasso;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox TBMaximumDocumentAgePayments;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbMaximumDocumentAgeCustomerInvoices;
        private System.Windows.Forms.TextBox tbNrOfRemindersBeforeInkassoModule;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbMinAmountInkassoModule;
        private System.Windows.Forms.TextBox tbDaysRemindersToInkassoModule;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker toDateInkassoModule;
        private System.Windows.Forms.DateTimePicker fromDateInkassoModule;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TBMaximumDocumentAgeInkassoModule;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox gbInkasso;
        private System.Windows.Forms.Label YourEDIIdLabel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox TBMaximumDocumentAgePaymentStates;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TBPassword = new System.Windows.Forms.TextBox();
            this.TBUsername = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.UserLabel = new System.Windows.Forms.Label();
            this.SelectCommonFolderBtn = new System.Windows.Forms.Button();
            this.CommonFilesLabel = new System.Windows.Forms.Label();
            this.TBCommonFiles = new System.Windows.Forms.TextBox();
            this.TBCompanyName = new System.Windows.Forms.TextBox();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.CompanyFolderLabel = new System.Windows.Forms.Label();
            this.btnSelectVismaPath = new System.Windows.Forms.Button();
            this.TBCompanyPath = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.TBEndCustomerId = new System.Windows.Forms.TextBox();
            this.ExcludedPaymentTermsLabel = new System.Windows.Forms.Label();
            this.TBExcludedPaymentTerms = new System.Windows.Forms.TextBox();
            this.DefaultPaymentTermLabel = new System.Windows.Forms.Label();
            this.TBDefaultPaymentTerm = new System.Windows.Forms.TextBox();
            this.LastRunLabel = new System.Windows.Forms.Label();
            this.TBLastRun = new System.Windows.Forms.TextBox();
            this.MinValueForremindersOrInkassoLabel = new System.Windows.Forms.Label();
            this.MinimunValueForReminderTB = new System.Windows.Forms.TextBox();
            this.ReminderThresholdLabel = new System.Windows.Forms.Label();
            this.txtReminderThresholdInDays = new System.Windows.Forms.TextBox();
            this.InkassoThresholdLabel = new System.Windows.Forms.Label();
            this.txtInkassoTimeThresholdInDays = new System.Windows.Forms.TextBox();
            this.SQLSettingsGroupbox = new System.Windows.Forms.GroupBox();
            this.tbSQLResult = new System.Windows.Forms.TextBox();
            this.buttonTESTSQL = new System.Windows.Forms.Button();
            this.SQLAuthLabel = new System.Windows.Forms.Label();
            this.CBSQLAuthMode = new System.Windows.Forms.ComboBox();
            this.TBSQLPassword = new System.Windows.Forms.TextBox();
            this.TBSQLUsername = new System.Windows.Forms.TextBox();
            this.SQLPsswordLabel = new System.Windows.Forms.Label();
            this.SQLUserLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TBInvoicePayTermsFilter = new System.Windows.Forms.TextBox();
            this.gbReminders = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbMaximumDocumentAgeReminderInkasso = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.RemindersFeeTB = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.fromDateTimeRemindersInkasso = new System.Windows.Forms.DateTimePicker();
            this.toDateTimeRemindersInkasso = new System.Windows.Forms.DateTimePicker();
            this.gbInvoices = new System.Windows.Forms.GroupBox();
            this.tbMaximumDocumentAgeCustomerInvoices = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.fromDateTimeCustomerInvoices = new System.Windows.Forms.DateTimePicker();
            this.toDateTimeCustomerInvoices = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.cbSendEmailWhenFailedPayment = new System.Windows.Forms.CheckBox();
            this.gbPayments = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.TBMaximumDocumentAgePayments = new System.Windows.Forms.TextBox();
            this.gbPaymentInfo = new System.Windows.Forms.GroupBox();
            this.tbNrOfRemindersBeforeInkassoModule = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbMinAmountInkassoModule = new System.Windows.Forms.TextBox();
            this.tbDaysRemindersToInkassoModule = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.toDateInkassoModule = new System.Windows.Forms.DateTimePicker();
            this.fromDateInkassoModule = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.TBMaximumDocumentAgeInkassoModule = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.gbInkasso = new System.Windows.Forms.GroupBox();
            this.YourEDIIdLabel = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.TBMaximumDocumentAgePaymentStates = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SQLSettingsGroupbox.SuspendLayout();
            this.gbReminders.SuspendLayout();
            this.gbInvoices.SuspendLayout();
            this.gbPayments.SuspendLayout();
            this.gbPaymentInfo.SuspendLayout();
            this.gbInkasso.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TBPassword);
            this.groupBox1.Controls.Add(this.TBUsername);
            this.groupBox1.Controls.Add(this.PasswordLabel);
            this.groupBox1.Controls.Add(this.UserLabel);
            this.groupBox1.Controls.Add(this.SelectCommonFolderBtn);
            this.groupBox1.Controls.Add(this.CommonFilesLabel);
            this.groupBox1.Controls.Add(this.TBCommonFiles);
            this.groupBox1.Controls.Add(this.TBCompanyName);
            this.groupBox1.Controls.Add(this.btnTestConnection);
            this.groupBox1.Controls.Add(this.CompanyFolderLabel);
            this.groupBox1.Controls.Add(this.btnSelectVismaPath);
            this.groupBox1.Controls.Add(this.TBCompanyPath);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(465, 249);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Visma Administration";
            // 
            // TBPassword
            // 
            this.TBPassword.AccessibleDescription = "";
            this.TBPassword.AccessibleName = "Lösenord";
            this.TBPassword.Location = new System.Drawing.Point(83, 115);
            this.TBPassword.Name = "TBPassword";
            this.TBPassword.PasswordChar = '*';
            this.TBPassword.Size = new System.Drawing.Size(203, 20);
            this.TBPassword.TabIndex = 19;
            // 
            // TBUsername
            // 
            this.TBUsername.AccessibleDescription = "";
            this.TBUsername.AccessibleName = "Användarnamn";
            this.TBUsername.Location = new System.Drawing.Point(83, 93);
            this.TBUsername.Name = "TBUsername";
            this.TBUsername.Size = new System.Drawing.Size(203, 20);
            this.TBUsername.TabIndex = 18;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(19, 118);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(51, 13);
            this.PasswordLabel.TabIndex = 21;
            this.PasswordLabel.Text = "Lösenord";
            // 
            // UserLabel
            // 
            this.UserLabel.AutoSize = true;
            this.UserLabel.Location = new System.Drawing.Point(19, 96);
            this.UserLabel.Name = "UserLabel";
            this.UserLabel.Size = new System.Drawing.Size(59, 13);
            this.UserLabel.TabIndex = 20;
            this.UserLabel.Text = "Användare";
            // 
            // SelectCommonFolderBtn
            // 
            this.SelectCommonFolderBtn.BackColor = System.Drawing.SystemColors.Control;
            this.SelectCommonFolderBtn.Location = new System.Drawing.Point(295, 196);
            this.SelectCommonFolderBtn.Name = "SelectCommonFolderBtn";
            this.SelectCommonFolderBtn.Size = new System.Drawing.Size(92, 42);
            this.SelectCommonFolderBtn.TabIndex = 10;
            this.SelectCommonFolderBtn.Text = "Bl&äddra";
            this.SelectCommonFolderBtn.UseVisualStyleBackColor = false;
            this.SelectCommonFolderBtn.Click += new System.EventHandler(this.SelectCommonFolderBtn_Click);
            // 
            // CommonFilesLabel
            // 
            this.CommonFilesLabel.AutoSize = true;
            this.CommonFilesLabel.Location = new System.Drawing.Point(19, 154);
            this.CommonFilesLabel.Name = "CommonFilesLabel";
            this.CommonFilesLabel.Size = new System.Drawing.Size(93, 13);
            this.CommonFilesLabel.TabIndex = 9;
            this.CommonFilesLabel.Text = "Gemensamma filer";
            // 
            // TBCommonFiles
            // 
            this.TBCommonFiles.AccessibleDescription = "";
            this.TBCommonFiles.AccessibleName = "Sökväg till gemensamma filer";
            this.TBCommonFiles.Location = new System.Drawing.Point(22, 170);
            this.TBCommonFiles.Name = "TBCommonFiles";
            this.TBCommonFiles.Size = new System.Drawing.Size(365, 20);
            this.TBCommonFiles.TabIndex = 8;
            // 
            // TBCompanyName
            // 
            this.TBCompanyName.AccessibleDescription = "";
            this.TBCompanyName.AccessibleName = "Anslutet företag";
            this.TBCompanyName.Location = new System.Drawing.Point(22, 67);
            this.TBCompanyName.Name = "TBCompanyName";
            this.TBCompanyName.Size = new System.Drawing.Size(265, 20);
            this.TBCompanyName.TabIndex = 7;
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point(295, 115);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(92, 42);
            this.btnTestConnection.TabIndex = 6;
            this.btnTestConnection.Text = "Hämta namn";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.BtnTestConnection_Click);
            // 
            // CompanyFolderLabel
            // 
            this.CompanyFolderLabel.AutoSize = true;
            this.CompanyFolderLabel.Location = new System.Drawing.Point(19, 25);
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
            // TBCompanyPath
            // 
            this.TBCompanyPath.AccessibleDescription = "";
            this.TBCompanyPath.AccessibleName = "Sökväg till företaget";
            this.TBCompanyPath.Location = new System.Drawing.Point(22, 41);
            this.TBCompanyPath.Name = "TBCompanyPath";
            this.TBCompanyPath.Size = new System.Drawing.Size(365, 20);
            this.TBCompanyPath.TabIndex = 0;
            // 
            // TBEndCustomerId
            // 
            this.TBEndCustomerId.AccessibleDescription = "";
            this.TBEndCustomerId.AccessibleName = "Idnummer hos EDI leverantör";
            this.TBEndCustomerId.Location = new System.Drawing.Point(20, 413);
            this.TBEndCustomerId.Name = "TBEndCustomerId";
            this.TBEndCustomerId.Size = new System.Drawing.Size(200, 20);
            this.TBEndCustomerId.TabIndex = 4;
            // 
            // ExcludedPaymentTermsLabel
            // 
            this.ExcludedPaymentTermsLabel.AutoSize = true;
            this.ExcludedPaymentTermsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExcludedPaymentTermsLabel.Location = new System.Drawing.Point(15, 28);
            this.ExcludedPaymentTermsLabel.MaximumSize = new System.Drawing.Size(250, 0);
            this.ExcludedPaymentTermsLabel.Name = "ExcludedPaymentTermsLabel";
            this.ExcludedPaymentTermsLabel.Size = new System.Drawing.Size(233, 39);
            this.ExcludedPaymentTermsLabel.TabIndex = 12;
            this.ExcludedPaymentTermsLabel.Text = "Betalsätt att undanta, separera med mellanslag. \r\nBortskrivningar och inbetalninga" +
    "r \r\nfrån kreditinstitut\r\n";
            // 
            // TBExcludedPaymentTerms
            // 
            this.TBExcludedPaymentTerms.AccessibleDescription = "";
            this.TBExcludedPaymentTerms.AccessibleName = "Exkluderade betalvillkor";
            this.TBExcludedPaymentTerms.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TBExcludedPaymentTerms.Location = new System.Drawing.Point(15, 72);
            this.TBExcludedPaymentTerms.Name = "TBExcludedPaymentTerms";
            this.TBExcludedPaymentTerms.Size = new System.Drawing.Size(202, 19);
            this.TBExcludedPaymentTerms.TabIndex = 11;
            // 
            // DefaultPaymentTermLabel
            // 
            this.DefaultPaymentTermLabel.AutoSize = true;
            this.DefaultPaymentTermLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DefaultPaymentTermLabel.Location = new System.Drawing.Point(15, 32);
            this.DefaultPaymentTermLabel.Name = "DefaultPaymentTermLabel";
            this.DefaultPaymentTermLabel.Size = new System.Drawing.Size(126, 13);
            this.DefaultPaymentTermLabel.TabIndex = 14;
            this.DefaultPaymentTermLabel.Text = "Betalsätt för inbetalningar";
            // 
            // TBDefaultPaymentTerm
            // 
            this.TBDefaultPaymentTerm.AccessibleDescription = "";
            this.TBDefaultPaymentTerm.AccessibleName = "Betalvillkor för inbetalningar";
            this.TBDefaultPaymentTerm.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TBDefaultPaymentTerm.Location = new System.Drawing.Point(15, 48);
            this.TBDefaultPaymentTerm.Name = "TBDefaultPaymentTerm";
            this.TBDefaultPaymentTerm.Size = new System.Drawing.Size(200, 19);
            this.TBDefaultPaymentTerm.TabIndex = 13;
            // 
            // LastRunLabel
            // 
            this.LastRunLabel.AutoSize = true;
            this.LastRunLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LastRunLabel.Location = new System.Drawing.Point(248, 50);
            this.LastRunLabel.Name = "LastRunLabel";
            this.LastRunLabel.Size = new System.Drawing.Size(113, 13);
            this.LastRunLabel.TabIndex = 18;
            this.LastRunLabel.Text = "Senaste export kördes";
            // 
            // TBLastRun
            // 
            this.TBLastRun.AccessibleDescription = "";
            this.TBLastRun.AccessibleName = "Senaste export kördes";
            this.TBLastRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TBLastRun.Location = new System.Drawing.Point(244, 71);
            this.TBLastRun.Name = "TBLastRun";
            this.TBLastRun.ReadOnly = true;
            this.TBLastRun.Size = new System.Drawing.Size(200, 19);
            this.TBLastRun.TabIndex = 17;
            // 
            // MinValueForremindersOrInkassoLabel
            // 
            this.MinValueForremindersOrInkassoLabel.AutoSize = true;
            this.MinValueForremindersOrInkassoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinValueForremindersOrInkassoLabel.Location = new System.Drawing.Point(15, 184);
            this.MinValueForremindersOrInkassoLabel.Name = "MinValueForremindersOrInkassoLabel";
            this.MinValueForremindersOrInkassoLabel.Size = new System.Drawing.Size(205, 13);
            this.MinValueForremindersOrInkassoLabel.TabIndex = 20;
            this.MinValueForremindersOrInkassoLabel.Text = "Minsta belopp för påminnelse eller inkasso";
            // 
            // MinimunValueForReminderTB
            // 
            this.MinimunValueForReminderTB.AccessibleDescription = "";
            this.MinimunValueForReminderTB.AccessibleName = "Minsta belopp för påminnelse eller inkasso";
            this.MinimunValueForReminderTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimunValueForReminderTB.Location = new System.Drawing.Point(15, 202);
            this.MinimunValueForReminderTB.Name = "MinimunValueForReminderTB";
            this.MinimunValueForReminderTB.Size = new System.Drawing.Size(200, 19);
            this.MinimunValueForReminderTB.TabIndex = 19;
            // 
            // ReminderThresholdLabel
            // 
            this.ReminderThresholdLabel.AutoSize = true;
            this.ReminderThresholdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReminderThresholdLabel.Location = new System.Drawing.Point(15, 129);
            this.ReminderThresholdLabel.Name = "ReminderThresholdLabel";
            this.ReminderThresholdLabel.Size = new System.Drawing.Size(104, 13);
            this.ReminderThresholdLabel.TabIndex = 22;
            this.ReminderThresholdLabel.Text = "Dagar till påminnelse";
            // 
            // txtReminderThresholdInDays
            // 
            this.txtReminderThresholdInDays.AccessibleDescription = "";
            this.txtReminderThresholdInDays.AccessibleName = "Dagar till påminnelse";
            this.txtReminderThresholdInDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReminderThresholdInDays.Location = new System.Drawing.Point(15, 145);
            this.txtReminderThresholdInDays.Name = "txtReminderThresholdInDays";
            this.txtReminderThresholdInDays.Size = new System.Drawing.Size(200, 19);
            this.txtReminderThresholdInDays.TabIndex = 21;
            // 
            // InkassoThresholdLabel
            // 
            this.InkassoThresholdLabel.AutoSize = true;
            this.InkassoThresholdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InkassoThresholdLabel.Location = new System.Drawing.Point(242, 129);
            this.InkassoThresholdLabel.Name = "InkassoThresholdLabel";
            this.InkassoThresholdLabel.Size = new System.Drawing.Size(167, 13);
            this.InkassoThresholdLabel.TabIndex = 24;
            this.InkassoThresholdLabel.Text = "Dagar till inkasso efter påminnelse";
            // 
            // txtInkassoTimeThresholdInDays
            // 
            this.txtInkassoTimeThresholdInDays.AccessibleDescription = "";
            this.txtInkassoTimeThresholdInDays.AccessibleName = "Dagar till inkasso efter påminnelse";
            this.txtInkassoTimeThresholdInDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInkassoTimeThresholdInDays.Location = new System.Drawing.Point(244, 146);
            this.txtInkassoTimeThresholdInDays.Name = "txtInkassoTimeThresholdInDays";
            this.txtInkassoTimeThresholdInDays.Size = new System.Drawing.Size(200, 19);
            this.txtInkassoTimeThresholdInDays.TabIndex = 23;
            // 
            // SQLSettingsGroupbox
            // 
            this.SQLSettingsGroupbox.Controls.Add(this.tbSQLResult);
            this.SQLSettingsGroupbox.Controls.Add(this.buttonTESTSQL);
            this.SQLSettingsGroupbox.Controls.Add(this.SQLAuthLabel);
            this.SQLSettingsGroupbox.Controls.Add(this.CBSQLAuthMode);
            this.SQLSettingsGroupbox.Controls.Add(this.TBSQLPassword);
            this.SQLSettingsGroupbox.Controls.Add(this.TBSQLUsername);
            this.SQLSettingsGroupbox.Controls.Add(this.SQLPsswordLabel);
            this.SQLSettingsGroupbox.Controls.Add(this.SQLUserLabel);
            this.SQLSettingsGroupbox.Location = new System.Drawing.Point(3, 257);
            this.SQLSettingsGroupbox.Name = "SQLSettingsGroupbox";
            this.SQLSettingsGroupbox.Size = new System.Drawing.Size(465, 125);
            this.SQLSettingsGroupbox.TabIndex = 25;
            this.SQLSettingsGroupbox.TabStop = false;
            this.SQLSettingsGroupbox.Text = "SQL";
            // 
            // tbSQLResult
            // 
            this.tbSQLResult.AccessibleDescription = "";
            this.tbSQLResult.AccessibleName = "Anslutet företag via SQL";
            this.tbSQLResult.Location = new System.Drawing.Point(15, 92);
            this.tbSQLResult.Name = "tbSQLResult";
            this.tbSQLResult.Size = new System.Drawing.Size(265, 20);
            this.tbSQLResult.TabIndex = 4;
            // 
            // buttonTESTSQL
            // 
            this.buttonTESTSQL.Location = new System.Drawing.Point(297, 14);
            this.buttonTESTSQL.Name = "buttonTESTSQL";
            this.buttonTESTSQL.Size = new System.Drawing.Size(92, 42);
            this.buttonTESTSQL.TabIndex = 14;
            this.buttonTESTSQL.Text = "Hämta namn\r\npå företag";
            this.buttonTESTSQL.UseVisualStyleBackColor = true;
            this.buttonTESTSQL.Click += new System.EventHandler(this.buttonTESTSQL_Click);
            // 
            // SQLAuthLabel
            // 
            this.SQLAuthLabel.AutoSize = true;
            this.SQLAuthLabel.Location = new System.Drawing.Point(19, 16);
            this.SQLAuthLabel.Name = "SQLAuthLabel";
            this.SQLAuthLabel.Size = new System.Drawing.Size(68, 13);
            this.SQLAuthLabel.TabIndex = 28;
            this.SQLAuthLabel.Text = "Autentisering";
            // 
            // CBSQLAuthMode
            // 
            this.CBSQLAuthMode.AccessibleName = "Läge för SQL-anslutning";
            this.CBSQLAuthMode.FormattingEnabled = true;
            this.CBSQLAuthMode.Location = new System.Drawing.Point(99, 13);
            this.CBSQLAuthMode.Name = "CBSQLAuthMode";
            this.CBSQLAuthMode.Size = new System.Drawing.Size(182, 21);
            this.CBSQLAuthMode.TabIndex = 11;
            // 
            // TBSQLPassword
            // 
            this.TBSQLPassword.AccessibleDescription = "";
            this.TBSQLPassword.AccessibleName = "Lösenord för SQL-användaren";
            this.TBSQLPassword.Location = new System.Drawing.Point(99, 66);
            this.TBSQLPassword.Name = "TBSQLPassword";
            this.TBSQLPassword.PasswordChar = '*';
            this.TBSQLPassword.Size = new System.Drawing.Size(182, 20);
            this.TBSQLPassword.TabIndex = 13;
            // 
            // TBSQLUsername
            // 
            this.TBSQLUsername.AccessibleDescription = "";
            this.TBSQLUsername.AccessibleName = "SQL-användare";
            this.TBSQLUsername.Location = new System.Drawing.Point(99, 40);
            this.TBSQLUsername.Name = "TBSQLUsername";
            this.TBSQLUsername.Size = new System.Drawing.Size(182, 20);
            this.TBSQLUsername.TabIndex = 12;
            // 
            // SQLPsswordLabel
            // 
            this.SQLPsswordLabel.AutoSize = true;
            this.SQLPsswordLabel.Location = new System.Drawing.Point(27, 69);
            this.SQLPsswordLabel.Name = "SQLPsswordLabel";
            this.SQLPsswordLabel.Size = new System.Drawing.Size(51, 13);
            this.SQLPsswordLabel.TabIndex = 26;
            this.SQLPsswordLabel.Text = "Lösenord";
            // 
            // SQLUserLabel
            // 
            this.SQLUserLabel.AutoSize = true;
            this.SQLUserLabel.Location = new System.Drawing.Point(19, 43);
            this.SQLUserLabel.Name = "SQLUserLabel";
            this.SQLUserLabel.Size = new System.Drawing.Size(59, 13);
            this.SQLUserLabel.TabIndex = 25;
            this.SQLUserLabel.Text = "Användare";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(243, 71);
            this.label1.MaximumSize = new System.Drawing.Size(190, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 26);
            this.label1.TabIndex = 27;
            this.label1.Text = "Betalvilkor som krävs för att faktura ska inkluderas (t.ex: Prof, N)";
            // 
            // TBInvoicePayTermsFilter
            // 
            this.TBInvoicePayTermsFilter.AccessibleDescription = "";
            this.TBInvoicePayTermsFilter.AccessibleName = "Betalvillkor för inbetalningar";
            this.TBInvoicePayTermsFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TBInvoicePayTermsFilter.Location = new System.Drawing.Point(245, 104);
            this.TBInvoicePayTermsFilter.Name = "TBInvoicePayTermsFilter";
            this.TBInvoicePayTermsFilter.Size = new System.Drawing.Size(200, 19);
            this.TBInvoicePayTermsFilter.TabIndex = 26;
            // 
            // gbReminders
            // 
            this.gbReminders.BackColor = System.Drawing.Color.LemonChiffon;
            this.gbReminders.Controls.Add(this.label13);
            this.gbReminders.Controls.Add(this.tbMaximumDocumentAgeReminderInkasso);
            this.gbReminders.Controls.Add(this.label3);
            this.gbReminders.Controls.Add(this.label2);
            this.gbReminders.Controls.Add(this.RemindersFeeTB);
            this.gbReminders.Controls.Add(this.label4);
            this.gbReminders.Controls.Add(this.fromDateTimeRemindersInkasso);
            this.gbReminders.Controls.Add(this.toDateTimeRemindersInkasso);
            this.gbReminders.Controls.Add(this.InkassoThresholdLabel);
            this.gbReminders.Controls.Add(this.MinValueForremindersOrInkassoLabel);
            this.gbReminders.Controls.Add(this.txtInkassoTimeThresholdInDays);
            this.gbReminders.Controls.Add(this.MinimunValueForReminderTB);
            this.gbReminders.Controls.Add(this.ReminderThresholdLabel);
            this.gbReminders.Controls.Add(this.txtReminderThresholdInDays);
            this.gbReminders.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbReminders.Location = new System.Drawing.Point(6, 453);
            this.gbReminders.Name = "gbReminders";
            this.gbReminders.Size = new System.Drawing.Size(478, 246);
            this.gbReminders.TabIndex = 28;
            this.gbReminders.TabStop = false;
            this.gbReminders.Text = "Påminnelse och Inkasso";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(15, 60);
            this.label13.MaximumSize = new System.Drawing.Size(230, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(214, 26);
            this.label13.TabIndex = 37;
            this.label13.Text = "Hur gammal (i månader) får en faktura vara, tittar på förfallodatum";
            // 
            // tbMaximumDocumentAgeReminderInkasso
            // 
            this.tbMaximumDocumentAgeReminderInkasso.AccessibleDescription = "";
            this.tbMaximumDocumentAgeReminderInkasso.AccessibleName = "Hur gammal (i månader) får en faktura eller betalning vara.";
            this.tbMaximumDocumentAgeReminderInkasso.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMaximumDocumentAgeReminderInkasso.Location = new System.Drawing.Point(15, 94);
            this.tbMaximumDocumentAgeReminderInkasso.Name = "tbMaximumDocumentAgeReminderInkasso";
            this.tbMaximumDocumentAgeReminderInkasso.Size = new System.Drawing.Size(200, 19);
            this.tbMaximumDocumentAgeReminderInkasso.TabIndex = 36;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(15, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 34;
            this.label3.Text = "Från datum";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(240, 184);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 33;
            this.label2.Text = "Påminnelseavgift";
            // 
            // RemindersFeeTB
            // 
            this.RemindersFeeTB.AccessibleDescription = "";
            this.RemindersFeeTB.AccessibleName = "Dagar till inkasso efter påminnelse";
            this.RemindersFeeTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RemindersFeeTB.Location = new System.Drawing.Point(244, 202);
            this.RemindersFeeTB.Name = "RemindersFeeTB";
            this.RemindersFeeTB.Size = new System.Drawing.Size(200, 19);
            this.RemindersFeeTB.TabIndex = 32;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(241, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 35;
            this.label4.Text = "Till datum";
            // 
            // fromDateTimeRemindersInkasso
            // 
            this.fromDateTimeRemindersInkasso.CalendarForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.fromDateTimeRemindersInkasso.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fromDateTimeRemindersInkasso.Location = new System.Drawing.Point(15, 32);
            this.fromDateTimeRemindersInkasso.Name = "fromDateTimeRemindersInkasso";
            this.fromDateTimeRemindersInkasso.Size = new System.Drawing.Size(200, 19);
            this.fromDateTimeRemindersInkasso.TabIndex = 32;
            // 
            // toDateTimeRemindersInkasso
            // 
            this.toDateTimeRemindersInkasso.CalendarForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.toDateTimeRemindersInkasso.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toDateTimeRemindersInkasso.Location = new System.Drawing.Point(243, 32);
            this.toDateTimeRemindersInkasso.Name = "toDateTimeRemindersInkasso";
            this.toDateTimeRemindersInkasso.Size = new System.Drawing.Size(200, 19);
            this.toDateTimeRemindersInkasso.TabIndex = 33;
            // 
            // gbInvoices
            // 
            this.gbInvoices.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.gbInvoices.Controls.Add(this.tbMaximumDocumentAgeCustomerInvoices);
            this.gbInvoices.Controls.Add(this.label6);
            this.gbInvoices.Controls.Add(this.label7);
            this.gbInvoices.Controls.Add(this.fromDateTimeCustomerInvoices);
            this.gbInvoices.Controls.Add(this.toDateTimeCustomerInvoices);
            this.gbInvoices.Controls.Add(this.label1);
            this.gbInvoices.Controls.Add(this.TBInvoicePayTermsFilter);
            this.gbInvoices.Controls.Add(this.label15);
            this.gbInvoices.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbInvoices.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.gbInvoices.Location = new System.Drawing.Point(6, 923);
            this.gbInvoices.Name = "gbInvoices";
            this.gbInvoices.Size = new System.Drawing.Size(478, 141);
            this.gbInvoices.TabIndex = 30;
            this.gbInvoices.TabStop = false;
            this.gbInvoices.Text = "Kundfakturor";
            // 
            // tbMaximumDocumentAgeCustomerInvoices
            // 
            this.tbMaximumDocumentAgeCustomerInvoices.AccessibleDescription = "";
            this.tbMaximumDocumentAgeCustomerInvoices.AccessibleName = "Hur gammal (i månader) får en faktura eller betalning vara.";
            this.tbMaximumDocumentAgeCustomerInvoices.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMaximumDocumentAgeCustomerInvoices.Location = new System.Drawing.Point(15, 104);
            this.tbMaximumDocumentAgeCustomerInvoices.Name = "tbMaximumDocumentAgeCustomerInvoices";
            this.tbMaximumDocumentAgeCustomerInvoices.Size = new System.Drawing.Size(200, 19);
            this.tbMaximumDocumentAgeCustomerInvoices.TabIndex = 36;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(15, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = "Från datum";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(244, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Till datum";
            // 
            // fromDateTimeCustomerInvoices
            // 
            this.fromDateTimeCustomerInvoices.CalendarForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.fromDateTimeCustomerInvoices.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fromDateTimeCustomerInvoices.Location = new System.Drawing.Point(15, 32);
            this.fromDateTimeCustomerInvoices.Name = "fromDateTimeCustomerInvoices";
            this.fromDateTimeCustomerInvoices.Size = new System.Drawing.Size(200, 19);
            this.fromDateTimeCustomerInvoices.TabIndex = 32;
            // 
            // toDateTimeCustomerInvoices
            // 
            this.toDateTimeCustomerInvoices.CalendarForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.toDateTimeCustomerInvoices.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toDateTimeCustomerInvoices.Location = new System.Drawing.Point(244, 32);
            this.toDateTimeCustomerInvoices.Name = "toDateTimeCustomerInvoices";
            this.toDateTimeCustomerInvoices.Size = new System.Drawing.Size(200, 19);
            this.toDateTimeCustomerInvoices.TabIndex = 33;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(15, 71);
            this.label15.MaximumSize = new System.Drawing.Size(230, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(209, 26);
            this.label15.TabIndex = 37;
            this.label15.Text = "Hur gammal (i månader) får en faktura eller betalning vara, tittar på fakturadatu" +
    "m.";
            // 
            // cbSendEmailWhenFailedPayment
            // 
            this.cbSendEmailWhenFailedPayment.AutoSize = true;
            this.cbSendEmailWhenFailedPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSendEmailWhenFailedPayment.Location = new System.Drawing.Point(242, 50);
            this.cbSendEmailWhenFailedPayment.Name = "cbSendEmailWhenFailedPayment";
            this.cbSendEmailWhenFailedPayment.Size = new System.Drawing.Size(176, 17);
            this.cbSendEmailWhenFailedPayment.TabIndex = 31;
            this.cbSendEmailWhenFailedPayment.Text = "Skicka e-post vid fel inbetalning";
            this.cbSendEmailWhenFailedPayment.UseVisualStyleBackColor = true;
            // 
            // gbPayments
            // 
            this.gbPayments.BackColor = System.Drawing.Color.MediumAquamarine;
            this.gbPayments.Controls.Add(this.label14);
            this.gbPayments.Controls.Add(this.TBMaximumDocumentAgePayments);
            this.gbPayments.Controls.Add(this.cbSendEmailWhenFailedPayment);
            this.gbPayments.Controls.Add(this.DefaultPaymentTermLabel);
            this.gbPayments.Controls.Add(this.TBDefaultPaymentTerm);
            this.gbPayments.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPayments.Location = new System.Drawing.Point(6, 1077);
            this.gbPayments.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbPayments.Name = "gbPayments";
            this.gbPayments.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbPayments.Size = new System.Drawing.Size(478, 152);
            this.gbPayments.TabIndex = 34;
            this.gbPayments.TabStop = false;
            this.gbPayments.Text = "Inbetalningar";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(15, 82);
            this.label14.MaximumSize = new System.Drawing.Size(230, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(218, 26);
            this.label14.TabIndex = 33;
            this.label14.Text = "Hur gammal (i månader) får en faktura/betalning vara, tittar på fakturadatum";
            // 
            // TBMaximumDocumentAgePayments
            // 
            this.TBMaximumDocumentAgePayments.AccessibleDescription = "";
            this.TBMaximumDocumentAgePayments.AccessibleName = "Hur gammal (i månader) får en faktura eller betalning vara.";
            this.TBMaximumDocumentAgePayments.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TBMaximumDocumentAgePayments.Location = new System.Drawing.Point(15, 111);
            this.TBMaximumDocumentAgePayments.Name = "TBMaximumDocumentAgePayments";
            this.TBMaximumDocumentAgePayments.Size = new System.Drawing.Size(200, 19);
            this.TBMaximumDocumentAgePayments.TabIndex = 32;
            // 
            // gbPaymentInfo
            // 
            this.gbPaymentInfo.BackColor = System.Drawing.Color.LightBlue;
            this.gbPaymentInfo.Controls.Add(this.label16);
            this.gbPaymentInfo.Controls.Add(this.TBMaximumDocumentAgePaymentStates);
            this.gbPaymentInfo.Controls.Add(this.ExcludedPaymentTermsLabel);
            this.gbPaymentInfo.Controls.Add(this.TBExcludedPaymentTerms);
            this.gbPaymentInfo.Controls.Add(this.LastRunLabel);
            this.gbPaymentInfo.Controls.Add(this.TBLastRun);
            this.gbPaymentInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPaymentInfo.Location = new System.Drawing.Point(5, 1243);
            this.gbPaymentInfo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbPaymentInfo.Name = "gbPaymentInfo";
            this.gbPaymentInfo.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.gbPaymentInfo.Size = new System.Drawing.Size(478, 172);
            this.gbPaymentInfo.TabIndex = 35;
            this.gbPaymentInfo.TabStop = false;
            this.gbPaymentInfo.Text = "Betalinformation";
            // 
            // tbNrOfRemindersBeforeInkassoModule
            // 
            this.tbNrOfRemindersBeforeInkassoModule.AccessibleDescription = "";
            this.tbNrOfRemindersBeforeInkassoModule.AccessibleName = "Antal påminnelser innan inkasso skickas";
            this.tbNrOfRemindersBeforeInkassoModule.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNrOfRemindersBeforeInkassoModule.Location = new System.Drawing.Point(15, 169);
            this.tbNrOfRemindersBeforeInkassoModule.Name = "tbNrOfRemindersBeforeInkassoModule";
            this.tbNrOfRemindersBeforeInkassoModule.Size = new System.Drawing.Size(200, 19);
            this.tbNrOfRemindersBeforeInkassoModule.TabIndex = 21;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(15, 152);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(197, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "Antal påminnelser innan inkasso skickas";
            // 
            // tbMinAmountInkassoModule
            // 
            this.tbMinAmountInkassoModule.AccessibleDescription = "";
            this.tbMinAmountInkassoModule.AccessibleName = "Minsta belopp för inkasso";
            this.tbMinAmountInkassoModule.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMinAmountInkassoModule.Location = new System.Drawing.Point(244, 112);
            this.tbMinAmountInkassoModule.Name = "tbMinAmountInkassoModule";
            this.tbMinAmountInkassoModule.Size = new System.Drawing.Size(200, 19);
            this.tbMinAmountInkassoModule.TabIndex = 19;
            // 
            // tbDaysRemindersToInkassoModule
            // 
            this.tbDaysRemindersToInkassoModule.AccessibleDescription = "";
            this.tbDaysRemindersToInkassoModule.AccessibleName = "Dagar till inkasso efter påminnelse";
            this.tbDaysRemindersToInkassoModule.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDaysRemindersToInkassoModule.Location = new System.Drawing.Point(244, 167);
            this.tbDaysRemindersToInkassoModule.Name = "tbDaysRemindersToInkassoModule";
            this.tbDaysRemindersToInkassoModule.Size = new System.Drawing.Size(200, 19);
            this.tbDaysRemindersToInkassoModule.TabIndex = 23;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(239, 94);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(127, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "Minsta belopp för inkasso";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(242, 150);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(167, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "Dagar till inkasso efter påminnelse";
            // 
            // toDateInkassoModule
            // 
            this.toDateInkassoModule.CalendarForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.toDateInkassoModule.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toDateInkassoModule.Location = new System.Drawing.Point(244, 40);
            this.toDateInkassoModule.Name = "toDateInkassoModule";
            this.toDateInkassoModule.Size = new System.Drawing.Size(200, 19);
            this.toDateInkassoModule.TabIndex = 37;
            // 
            // fromDateInkassoModule
            // 
            this.fromDateInkassoModule.CalendarForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.fromDateInkassoModule.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fromDateInkassoModule.Location = new System.Drawing.Point(15, 40);
            this.fromDateInkassoModule.Name = "fromDateInkassoModule";
            this.fromDateInkassoModule.Size = new System.Drawing.Size(200, 19);
            this.fromDateInkassoModule.TabIndex = 36;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(242, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(52, 13);
            this.label9.TabIndex = 39;
            this.label9.Text = "Till datum";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(15, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 38;
            this.label5.Text = "Från datum";
            // 
            // TBMaximumDocumentAgeInkassoModule
            // 
            this.TBMaximumDocumentAgeInkassoModule.AccessibleDescription = "";
            this.TBMaximumDocumentAgeInkassoModule.AccessibleName = "Hur gammal (i månader) får en faktura eller betalning vara.";
            this.TBMaximumDocumentAgeInkassoModule.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TBMaximumDocumentAgeInkassoModule.Location = new System.Drawing.Point(15, 112);
            this.TBMaximumDocumentAgeInkassoModule.Name = "TBMaximumDocumentAgeInkassoModule";
            this.TBMaximumDocumentAgeInkassoModule.Size = new System.Drawing.Size(200, 19);
            this.TBMaximumDocumentAgeInkassoModule.TabIndex = 40;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(15, 80);
            this.label8.MaximumSize = new System.Drawing.Size(230, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(214, 26);
            this.label8.TabIndex = 41;
            this.label8.Text = "Hur gammal (i månader) får en faktura vara, tittar på förfallodatum";
            // 
            // gbInkasso
            // 
            this.gbInkasso.BackColor = System.Drawing.Color.Wheat;
            this.gbInkasso.Controls.Add(this.label8);
            this.gbInkasso.Controls.Add(this.TBMaximumDocumentAgeInkassoModule);
            this.gbInkasso.Controls.Add(this.label5);
            this.gbInkasso.Controls.Add(this.label9);
            this.gbInkasso.Controls.Add(this.fromDateInkassoModule);
            this.gbInkasso.Controls.Add(this.toDateInkassoModule);
            this.gbInkasso.Controls.Add(this.label10);
            this.gbInkasso.Controls.Add(this.label11);
            this.gbInkasso.Controls.Add(this.tbDaysRemindersToInkassoModule);
            this.gbInkasso.Controls.Add(this.tbMinAmountInkassoModule);
            this.gbInkasso.Controls.Add(this.label12);
            this.gbInkasso.Controls.Add(this.tbNrOfRemindersBeforeInkassoModule);
            this.gbInkasso.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbInkasso.Location = new System.Drawing.Point(6, 709);
            this.gbInkasso.Name = "gbInkasso";
            this.gbInkasso.Size = new System.Drawing.Size(478, 203);
            this.gbInkasso.TabIndex = 38;
            this.gbInkasso.TabStop = false;
            this.gbInkasso.Text = "Inkasso (Visma)";
            // 
            // YourEDIIdLabel
            // 
            this.YourEDIIdLabel.AutoSize = true;
            this.YourEDIIdLabel.Location = new System.Drawing.Point(21, 397);
            this.YourEDIIdLabel.Name = "YourEDIIdLabel";
            this.YourEDIIdLabel.Size = new System.Drawing.Size(131, 13);
            this.YourEDIIdLabel.TabIndex = 10;
            this.YourEDIIdLabel.Text = "Kundnummer hos Tordedor: ";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(15, 105);
            this.label16.MaximumSize = new System.Drawing.Size(230, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(151, 26);
            this.label16.TabIndex = 35;
            this.label16.Text = "Hur gammal (i månader) får en faktura/betalning vara";
            // 
            // TBMaximumDocumentAgePaymentStates
            // 
            this.TBMaximumDocumentAgePaymentStates.AccessibleDescription = "";
            this.TBMaximumDocumentAgePaymentStates.AccessibleName = "Hur gammal (i månader) får en faktura eller betalning vara.";
            this.TBMaximumDocumentAgePaymentStates.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TBMaximumDocumentAgePaymentStates.Location = new System.Drawing.Point(15, 136);
            this.TBMaximumDocumentAgePaymentStates.Name = "TBMaximumDocumentAgePaymentStates";
            this.TBMaximumDocumentAgePaymentStates.Size = new System.Drawing.Size(200, 19);
            this.TBMaximumDocumentAgePaymentStates.TabIndex = 34;
            // 
            // ProfileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.gbInkasso);
            this.Controls.Add(this.gbPaymentInfo);
            this.Controls.Add(this.gbPayments);
            this.Controls.Add(this.gbInvoices);
            this.Controls.Add(this.gbReminders);
            this.Controls.Add(this.SQLSettingsGroupbox);
            this.Controls.Add(this.YourEDIIdLabel);
            this.Controls.Add(this.TBEndCustomerId);
            this.Controls.Add(this.groupBox1);
            this.Name = "ProfileControl";
            this.Size = new System.Drawing.Size(528, 1443);
            this.Load += new System.EventHandler(this.ProfileControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.SQLSettingsGroupbox.ResumeLayout(false);
            this.SQLSettingsGroupbox.PerformLayout();
            this.gbReminders.ResumeLayout(false);
            this.gbReminders.PerformLayout();
            this.gbInvoices.ResumeLayout(false);
            this.gbInvoices.PerformLayout();
            this.gbPayments.ResumeLayout(false);
            this.gbPayments.PerformLayout();
            this.gbPaymentInfo.ResumeLayout(false);
            this.gbPaymentInfo.PerformLayout();
            this.gbInkasso.ResumeLayout(false);
            this.gbInkasso.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
