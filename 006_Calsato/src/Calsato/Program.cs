using BELNOLIO.Logging;
using Calsato.Helpers;
using RenraRa.Views;
using System;
using System.Windows.Forms;

namespace Calsato
{
    static class Program
    {
        /// <summary>
        /// Starts logging, loads the settings behind the splash, checks the licence and opens the
        /// main window (hidden with /nogui), which then works through the parsed command.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            LogController.Init();
            var command = ApplicationCommandLines.Parse(args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!command.DisableGui)
            {
                SplashWindow.Instance.SetAppTitle(AssemblyInfo.Title);
                SplashWindow.Instance.Show();
                SplashWindow.Instance.ProgressInfo = "Läser inställningar";
                Application.DoEvents();
            }

            Globals.Instance.Load();

            // The main window (and its log tree) is shown first, so the licence check shows in it.
            var main = new MainForm();
            if (!command.DisableGui)
            {
                SplashWindow.Dismiss();
                main.Show();
            }
            try
            {
                Globals.ValidateLicense();
                main.Licensed = true;
            }
            catch (Exception)
            {
                main.Licensed = false;
            }

            ApplicationCommandLines.Add(command);
            if (main.ShutdownRequested)
                return;

            if (command.DisableGui)
                Application.Run();
            else
                Application.Run(main);
        }
    }
}
