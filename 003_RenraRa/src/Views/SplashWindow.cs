/*
 * A single, lazily created splash form shows an application title, a progress text and a progress
 * bar, and closes only after both its hide timer has fired and Dismiss has been called, in either
 * order. The constructor starts the timer, whose tick sets maybeclosed and repeats a Dismiss that
 * was requested earlier. Dismiss then closes and disposes the form and clears the static field, so
 * the next Instance access builds a new form. The progress setters use Invoke so that background
 * code can update the controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BELNOLIO.Logging;

namespace RenraRa.Views;

public partial class SplashWindow : Form
{
    #region Singleton
    private static SplashWindow? me;
    /// <summary>
    /// maybeclosed is set only by the timer tick and manuallyhidden only by Dismiss; closing needs
    /// both.
    /// </summary>
    private bool maybeclosed;
    private bool manuallyhidden;
    public static SplashWindow Instance
    {
        get
        {
            // If instance is null
            me ??= new SplashWindow();
            return me;
        }
    }
    #endregion

    public const int STANDARD_SPLASH_HIDE_TIME = 3000;

    /// <summary>
    /// Sätt titel på splash.
    /// </summary>
    /// <param name="title">Title eller ApplicationTitle</param>
    public void SetAppTitle(string title)
    {
        ApptitleLabel.Text = title;
    }

    #region Progress
    public string ProgressInfo
    {
        get => ProgressLabel.Text;
        // Invoke runs the assignment synchronously on the thread that owns the label.
        set => ProgressLabel.Invoke(new MethodInvoker(delegate { ProgressLabel.Text = value; }));
    }

    /// <summary>
    /// Sätt progress value på ProgressBar.
    /// </summary>
    public int Progress
    {
        get => Progressbar.Value;
        set
        {
            // A negative value stores 0 and hides the bar, so -1 hides it and a later 40 shows it
            // again at 40; values above the bar's Maximum throw from ProgressBar.Value.
            Progressbar.Invoke(new MethodInvoker(delegate
            {
                // If negative, set 0.
                if (value < 0)
                {
                    Progressbar.Value = 0;
                    if (Progressbar.Visible)
                    {
                        Progressbar.Hide();
                    }
                    return;
                }

                // If progress bar is hidden, show it.
                if (!Progressbar.Visible)
                {
                    Progressbar.Show();
                }
                Progressbar.Value = value;
            }));
        }
    }
    #endregion

    public SplashWindow()
    {
        InitializeComponent();
        maybeclosed = false;
        // This replaces the designer's 2000 ms interval, so the form can close no sooner than 3
        // seconds after construction.
        SplashHideTimer.Interval = STANDARD_SPLASH_HIDE_TIME;
        ProgressLabel.Text = "";
        Progressbar.Hide();
        Progressbar.Value = 0;
        SplashHideTimer.Enabled = true;
    }

    public static void Dismiss()
    {
        try
        {
            if (me != null)
            {
                // Before the tick this call only records the request, and the tick later calls
                // Dismiss again to finish.
                me.manuallyhidden = true;

                // Only close form if SplashHideTimer.Tick() triggered. 
                // This is to avoid the log showing a different start time after the splash has shut down. 
                // It also avoids closing the form before the app is really loaded.
                if (me.maybeclosed)
                {
                    me.Invoke(new Action(me.Close));
                    me.Dispose();
                    // Clearing the field means a later Instance access creates a fresh splash.
                    me = null;
                }
            }
        }
        catch (Exception ex)
        {
            LogController.Instance.ItemError("Error when dismissing the splash: " + ex.Message, ex);
        }
    }

    private void SplashHideTimer_Tick(object sender, EventArgs e)
    {
        // Disabling the timer makes the tick run only once.
        SplashHideTimer.Enabled = false;
        maybeclosed = true;

        // If manually hidden, close form.
        if (manuallyhidden)
        {
            Dismiss();
        }
    }

    private void SplashWindow_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        try
        {
            Hide();
        }
        catch (Exception ex)
        {
            LogController.Instance.ItemError("Error when splash was double clicked and we tried to hide it: " + ex.Message, ex);
            MessageBox.Show(ex.Message, "Fel", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void SplashWindow_Shown(object sender, EventArgs e)
    {
        try
        {
            BringToFront();
        }
        catch (Exception ex)
        {
            LogController.Instance.ItemError("Error when trying to bring splash to front: " + ex.Message, ex);
        }
    }

    private void SplashWindow_Load(object sender, EventArgs e)
    {
        string[] args = Environment.GetCommandLineArgs();
        // With "/nogui" the form is hidden at load, but its timer still runs, so Dismiss can still
        // close it.
        if (args.Contains("/nogui"))
        {
            ShowInTaskbar = false;
            WindowState = FormWindowState.Minimized;
            Visible = false;
        }
    }
}
