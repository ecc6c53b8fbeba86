/*
 * Builds the main window in code and keeps it in step with Globals.Instance. The profile list is
 * bound to the global profiles, a selection makes that profile current and shows it in a fresh
 * ProfileControl, and the add and remove events of Globals update the list. Commands from
 * ApplicationCommandLines are dequeued and run one at a time: one naming a company folder selects
 * the matching profile, and an automated one, when licensed, downloads and imports that profile's
 * payment files. Handlers attached in the constructor are detached in Dispose, so the static event
 * and the shared instance stop referring to a closed form.
 */
using BELNOLIO.Logging;
using Calsato.Controllers;
using Calsato.DataTypes;
using Calsato.Extensions;
using Calsato.Helpers;
using Calsato.UserControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Calsato
{
    /// <summary>
    /// The main window: profiles with their editor, the Visma settings and the log tree. It works
    /// through the commands handed to ApplicationCommandLines.
    /// </summary>
    public class MainForm : Form
    {
        private bool licensed;
        private readonly ListBox profileList = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name" };
        private readonly TabPage profileTab = new TabPage("Profil");
        private readonly Label statusLabel = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private ProfileControl profileControl;

        public bool ShutdownRequested { get; private set; }

        public MainForm()
        {
            Text = AssemblyInfo.Title;
            Size = new System.Drawing.Size(1100, 750);

            var tabs = new TabControl { Dock = DockStyle.Fill };
            var settingsTab = new TabPage("Visma");
            settingsTab.Controls.Add(new VismaSettingsControl { Dock = DockStyle.Fill });
            tabs.TabPages.AddRange(new[] { profileTab, settingsTab });

            var removeButton = new Button { Text = "Ta bort profil", Dock = DockStyle.Bottom };
            removeButton.Click += (s, e) => Globals.Instance.RemoveProfile(Globals.Instance.CurrentProfile);
            var left = new Panel { Dock = DockStyle.Left, Width = 320 };
            // WinForms docks the last added control first, so the Profiles control takes the top
            // edge, the remove button the bottom, and the list fills what is left.
            left.Controls.Add(profileList);
            left.Controls.Add(removeButton);
            left.Controls.Add(new Profiles { Dock = DockStyle.Top });

            var saveButton = new Button { Text = "Spara", Dock = DockStyle.Right };
            saveButton.Click += (s, e) => Save();
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            bottom.Controls.Add(statusLabel);
            bottom.Controls.Add(saveButton);

            // By the same rule the bottom panel and the left panel take their edges first, then
            // the log tree, and the tabs, added first, fill the rest.
            Controls.Add(tabs);
            Controls.Add(new LogTree { Dock = DockStyle.Bottom, Height = 180 });
            Controls.Add(left);
            Controls.Add(bottom);

            profileList.DataSource = Globals.Instance.Profiles;
            profileList.SelectedItem = Globals.Instance.CurrentProfile;
            ShowProfile(Globals.Instance.CurrentProfile);
            // Attached after the initial selection, so setting SelectedItem above does not run
            // SelectProfile at startup.
            profileList.SelectedIndexChanged += (s, e) => SelectProfile(profileList.SelectedItem as Profile);

            Globals.Instance.OnAddProfile += OnAddProfile;
            Globals.Instance.OnRemoveProfile += OnRemoveProfile;
            ApplicationCommandLines.OnNewCommand += OnNewCommand;
        }

        protected override void Dispose(bool disposing)
        {
            Globals.Instance.OnAddProfile -= OnAddProfile;
            Globals.Instance.OnRemoveProfile -= OnRemoveProfile;
            ApplicationCommandLines.OnNewCommand -= OnNewCommand;
            base.Dispose(disposing);
        }

        private void OnNewCommand(object sender, ApplicationCommandLines.CommandEventArgs e)
        {
            // The event arguments are not used; each notification drains the whole queue,
            // including commands queued earlier.
            RunCommands();
        }

        /// <summary>
        /// Set from the licence check at start; without a valid licence no automated work runs.
        /// </summary>
        public bool Licensed
        {
            get => licensed;
            set
            {
                licensed = value;
                statusLabel.Text = licensed ? "" : "Ogiltig licens: automatiska körningar är avstängda.";
            }
        }

        private void Save()
        {
            // Form.Validate validates the focused control, which pushes a pending edit into the
            // bound profile before it is written.
            Validate();
            Globals.Instance.Save();
            statusLabel.Text = "Inställningarna sparade.";
        }

        private void OnAddProfile(Profile profile)
        {
            Globals.Instance.Profiles.Add(profile);
            profileList.SelectedItem = profile;
        }

        private void OnRemoveProfile(Profile profile)
        {
            Globals.Instance.Profiles.Remove(profile);
            // When the last profile is removed a new empty one is added, so the list always has a
            // profile to show.
            if (Globals.Instance.Profiles.Count == 0)
                Globals.Instance.AddProfile(new Profile());
            else
                SelectProfile(Globals.Instance.Profiles.First());
        }

        private void SelectProfile(Profile profile)
        {
            // Null comes from a list with no selection. The current-profile check stops the repeat
            // call that setting SelectedItem below raises through SelectedIndexChanged.
            if (profile == null || profile == Globals.Instance.CurrentProfile)
                return;
            Globals.Instance.SetCurrentProfile(profile);
            profileList.SelectedItem = profile;
            ShowProfile(profile);
        }

        private void ShowProfile(Profile profile)
        {
            // ProfileControl binds its fields once, in Load, so each profile gets a fresh control.
            profileControl?.Dispose();
            // A fresh control is created for each profile, bound to that profile as its
            // DataSource.
            profileControl = new ProfileControl { DataSource = profile, Dock = DockStyle.Fill };
            profileTab.Controls.Add(profileControl);
        }

        /// <summary>
        /// Works through the queued commands; a /shutdown closes the program once the queue is empty.
        /// </summary>
        public void RunCommands()
        {
            while (ApplicationCommandLines.CommandQueue.Count > 0)
            {
                var command = ApplicationCommandLines.CommandQueue.Dequeue();
                try
                {
                    RunCommand(command);
                }
                catch (Exception ex)
                {
                    // A failing command is logged and the loop goes on with the next one.
                    LogController.Instance.ItemError("Kommandot misslyckades: " + ex.Message, ex);
                }
                // Assigned after the try, so a /shutdown command still closes the program even
                // when its own work failed.
                ShutdownRequested |= command.Shutdown;
            }
            if (ShutdownRequested)
            {
                Close();
                Application.Exit();
            }
        }

        private void RunCommand(ApplicationCommandLines command)
        {
            if (!string.IsNullOrEmpty(command.VismaPath))
            {
                // Both paths are made absolute and lose any trailing separator before a
                // case-insensitive comparison, so "C:\Data\Ftg1\" matches "c:\data\ftg1". Profiles
                // with no CompanyPath are skipped before GetFullPath is called on them.
                var wanted = Path.GetFullPath(command.VismaPath).TrimEnd('\\', '/');
                var profile = Globals.Instance.Profiles.FirstOrDefault(p => !string.IsNullOrEmpty(p.CompanyPath)
                    && string.Equals(Path.GetFullPath(p.CompanyPath).TrimEnd('\\', '/'), wanted, StringComparison.OrdinalIgnoreCase));
                // Without a matching profile only a warning is logged, and an automated command
                // below runs for whichever profile is current.
                if (profile != null)
                    SelectProfile(profile);
                else
                    LogController.Instance.ItemWarning("Ingen profil för företaget " + command.VismaPath);
            }
            if (command.ParamPairs.ContainsKey("/install"))
                SetupController.Setup();
            if (command.Action == ApplicationCommandLines.ActionType.Automated)
            {
                // Checked per command, so a command queued before the licence flag is set is also
                // refused.
                if (!licensed)
                {
                    LogController.Instance.ItemError("Ogiltig licens: den automatiska körningen görs inte.");
                    return;
                }
                RunAutomated(Globals.Instance.CurrentProfile);
            }
        }

        /// <summary>
        /// The automated run for a profile, called once the licence check has passed: downloads the
        /// payment files and imports them into the company.
        /// </summary>
        internal static void RunAutomated(Profile profile)
        {
            using (new VismaController(true))
            {
                var payments = new PaymentController();
                payments.SetWorkFolder(profile.GetFolder());
                PaymentController.DownloadFiles(profile);
                payments.Init(null);
                // The first pass imports the payment files; the files that fail are kept out of
                // the customer-payment pass below.
                var failed = Import(PaymentController.GetFiles(profile), payments.ImportFile);
                Report(payments);

                PaymentController.DownloadCustomerPayments(profile);
                var customerPayments = new PaymentController();
                customerPayments.Init_WithDateInterval(null);
                // Wait blocks until the asynchronous import finishes, so its exception, wrapped in
                // an AggregateException, reaches Import's catch and the file counts as failed.
                Import(PaymentController.GetFiles(profile).Except(failed), file => customerPayments.ImportCustomerPaymentsFile(file).Wait());
                Report(customerPayments);
            }
        }

        /// <summary>
        /// Imports each file on its own: an imported file moves to the processed folder, and a file
        /// fetched again unchanged is dropped without a second import; a file that fails is logged and
        /// stays in the unprocessed folder for the next run. Returns the files that failed.
        /// </summary>
        private static string[] Import(IEnumerable<string> files, Action<string> import)
        {
            var failed = new List<string>();
            var processed = FilesystemHelper.GetImportFolder(FilesystemHelper.ImportWorkFolders.Behandlade);
            foreach (var file in files)
            {
                var done = Path.Combine(processed, Path.GetFileName(file));
                // Both files are read in full and compared byte for byte; e.g. bg.txt fetched
                // again with the same content as processed\bg.txt is deleted and not imported
                // again.
                if (File.Exists(done) && File.ReadAllBytes(done).SequenceEqual(File.ReadAllBytes(file)))
                {
                    File.Delete(file);
                    continue;
                }
                try
                {
                    import(file);
                    // File.Move throws when the target exists and File.Delete does nothing for a
                    // missing file, so an older processed copy with different content is removed
                    // first and replaced.
                    File.Delete(done);
                    File.Move(file, done);
                }
                catch (Exception ex)
                {
                    LogController.Instance.ItemError($"Filen {Path.GetFileName(file)} kunde inte läsas in: {ex.Message}", ex);
                    // A file whose import succeeded but could not be moved also ends up here, and
                    // is returned as failed.
                    failed.Add(file);
                }
            }
            return failed.ToArray();
        }

        private static void Report(PaymentController payments)
        {
            // Success and PaymentErrors are read from the controller after its import, so each
            // pass reports only its own results.
            LogController.Instance.ItemInfo($"Betalda fakturor: {payments.Success.Count}");
            foreach (var error in payments.PaymentErrors)
                LogController.Instance.ItemWarning($"Faktura {error.InvoiceNo} ({error.Amount}): {error.Error}");
        }
    }
}
