using System.Drawing;
using System.Windows.Forms;

namespace RenraRa.Views;

partial class SendLogsForm
{
    private Button button1;
    private TextBox TBLogFiles;
    private Label LogFilesLabel;
    private FolderBrowserDialog folderBrowserDialog1;
    private TextBox TBReceiverEmail;
    private Label label1;
    private Label label2;
    private TextBox TBProgramName;
    private Button btnSend;
    private Label label3;
    private TextBox TBMessage;

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.button1 = new Button();
        this.TBLogFiles = new TextBox();
        this.LogFilesLabel = new Label();
        this.folderBrowserDialog1 = new FolderBrowserDialog();
        this.TBReceiverEmail = new TextBox();
        this.label1 = new Label();
        this.label2 = new Label();
        this.TBProgramName = new TextBox();
        this.btnSend = new Button();
        this.label3 = new Label();
        this.TBMessage = new TextBox();
        this.SuspendLayout();
        //
        // button1
        //
        this.button1.BackColor = SystemColors.Control;
        this.button1.Location = new Point(391, 24);
        this.button1.Name = "button1";
        this.button1.Size = new Size(75, 23);
        this.button1.TabIndex = 17;
        this.button1.Text = "Bl&äddra";
        this.button1.UseVisualStyleBackColor = false;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        //
        // TBLogFiles
        //
        this.TBLogFiles.AccessibleDescription = "";
        this.TBLogFiles.AccessibleName = "";
        this.TBLogFiles.Location = new Point(12, 25);
        this.TBLogFiles.Name = "TBLogFiles";
        this.TBLogFiles.Size = new Size(373, 20);
        this.TBLogFiles.TabIndex = 16;
        //
        // LogFilesLabel
        //
        this.LogFilesLabel.AutoSize = true;
        this.LogFilesLabel.Location = new Point(12, 9);
        this.LogFilesLabel.Name = "LogFilesLabel";
        this.LogFilesLabel.Size = new Size(83, 13);
        this.LogFilesLabel.TabIndex = 18;
        this.LogFilesLabel.Text = "Sökväg loggfiler";
        //
        // TBReceiverEmail
        //
        this.TBReceiverEmail.Location = new Point(12, 132);
        this.TBReceiverEmail.Name = "TBReceiverEmail";
        this.TBReceiverEmail.Size = new Size(373, 20);
        this.TBReceiverEmail.TabIndex = 21;
        //
        // label1
        //
        this.label1.AutoSize = true;
        this.label1.Location = new Point(12, 116);
        this.label1.Name = "label1";
        this.label1.Size = new Size(87, 13);
        this.label1.TabIndex = 20;
        this.label1.Text = "E-post mottagare";
        //
        // label2
        //
        this.label2.AutoSize = true;
        this.label2.Location = new Point(12, 62);
        this.label2.Name = "label2";
        this.label2.Size = new Size(75, 13);
        this.label2.TabIndex = 22;
        this.label2.Text = "Program namn";
        //
        // TBProgramName
        //
        this.TBProgramName.Location = new Point(12, 78);
        this.TBProgramName.Name = "TBProgramName";
        this.TBProgramName.Size = new Size(373, 20);
        this.TBProgramName.TabIndex = 19;
        //
        // btnSend
        //
        this.btnSend.Location = new Point(391, 192);
        this.btnSend.Name = "btnSend";
        this.btnSend.Size = new Size(75, 20);
        this.btnSend.TabIndex = 24;
        this.btnSend.Text = "Skicka";
        this.btnSend.UseVisualStyleBackColor = true;
        this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
        //
        // label3
        //
        this.label3.AutoSize = true;
        this.label3.Location = new Point(12, 176);
        this.label3.Name = "label3";
        this.label3.Size = new Size(66, 13);
        this.label3.TabIndex = 24;
        this.label3.Text = "Meddelande";
        //
        // TBMessage
        //
        this.TBMessage.Location = new Point(12, 192);
        this.TBMessage.Name = "TBMessage";
        this.TBMessage.Size = new Size(373, 20);
        this.TBMessage.TabIndex = 23;
        //
        // SendLogsForm
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(481, 233);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.TBMessage);
        this.Controls.Add(this.btnSend);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.TBProgramName);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.TBReceiverEmail);
        this.Controls.Add(this.LogFilesLabel);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.TBLogFiles);
        this.Name = "SendLogsForm";
        this.Text = "Skicka loggfiler";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
