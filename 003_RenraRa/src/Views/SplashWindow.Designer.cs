using System.Drawing;
using System.Windows.Forms;

namespace RenraRa.Views;

partial class SplashWindow
{
    private Timer SplashHideTimer;
    private ProgressBar Progressbar;
    private Label ProgressLabel;
    private Label ApptitleLabel;
    private PictureBox LogoImage;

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
        this.components = new System.ComponentModel.Container();
        this.SplashHideTimer = new Timer(this.components);
        this.Progressbar = new ProgressBar();
        this.ProgressLabel = new Label();
        this.ApptitleLabel = new Label();
        this.LogoImage = new PictureBox();
        ((System.ComponentModel.ISupportInitialize)this.LogoImage).BeginInit();
        this.SuspendLayout();
        //
        // SplashHideTimer
        //
        this.SplashHideTimer.Interval = 2000;
        this.SplashHideTimer.Tick += new System.EventHandler(this.SplashHideTimer_Tick);
        //
        // Progressbar
        //
        this.Progressbar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.Progressbar.Location = new Point(24, 266);
        this.Progressbar.Name = "Progressbar";
        this.Progressbar.Size = new Size(340, 10);
        this.Progressbar.TabIndex = 0;
        this.Progressbar.Value = 50;
        //
        // ProgressLabel
        //
        this.ProgressLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.ProgressLabel.AutoSize = true;
        this.ProgressLabel.Location = new Point(24, 248);
        this.ProgressLabel.Name = "ProgressLabel";
        this.ProgressLabel.Size = new Size(118, 15);
        this.ProgressLabel.TabIndex = 1;
        this.ProgressLabel.Text = "Progress information";
        //
        // ApptitleLabel
        //
        this.ApptitleLabel.AutoSize = true;
        this.ApptitleLabel.Font = new Font("Segoe UI", 18F);
        this.ApptitleLabel.Location = new Point(24, 24);
        this.ApptitleLabel.Name = "ApptitleLabel";
        this.ApptitleLabel.Size = new Size(110, 29);
        this.ApptitleLabel.TabIndex = 2;
        this.ApptitleLabel.Text = "App Title";
        //
        // LogoImage
        //
        this.LogoImage.AccessibleDescription = "DraraLix Logotype";
        this.LogoImage.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.LogoImage.Image = global::RenraRa.Properties.Resources.DraraLix_RGB;
        this.LogoImage.Location = new Point(374, 262);
        this.LogoImage.Name = "LogoImage";
        this.LogoImage.Size = new Size(100, 24);
        this.LogoImage.SizeMode = PictureBoxSizeMode.StretchImage;
        this.LogoImage.TabIndex = 3;
        this.LogoImage.TabStop = false;
        //
        // SplashWindow
        //
        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.GhostWhite;
        this.BackgroundImage = global::RenraRa.Properties.Resources.Standard_splash_utanlogga;
        this.ClientSize = new Size(500, 300);
        this.Controls.Add(this.LogoImage);
        this.Controls.Add(this.ApptitleLabel);
        this.Controls.Add(this.ProgressLabel);
        this.Controls.Add(this.Progressbar);
        this.Cursor = Cursors.AppStarting;
        this.DoubleBuffered = true;
        this.Font = new Font("Segoe UI", 9F);
        this.ForeColor = Color.Black;
        this.FormBorderStyle = FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SplashWindow";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Splash";
        this.Load += new System.EventHandler(this.SplashWindow_Load);
        this.Shown += new System.EventHandler(this.SplashWindow_Shown);
        this.MouseDoubleClick += new MouseEventHandler(this.SplashWindow_MouseDoubleClick);
        ((System.ComponentModel.ISupportInitialize)this.LogoImage).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
