/*
 * Drives three desktop components with real instances. It feeds the log tree controls from the
 * process-wide LogController, runs the splash window singleton through its hide timer, and has
 * SendLogsForm.Send post a zipped log folder to a BackOfficeServer started on loopback. Private
 * controls are read by reflection through Field, and static singletons are reset by reflection
 * afterwards so later tests build fresh ones. OpenFiles resolves the /proc/self/fd links through
 * libc readlink, which lets a test check that sending leaves no file handle open.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using BELNOLIO.Logging;
using RenraRa.Views;
using Xunit;

namespace Calsato.Tests.Part002_003
{
    /// <summary>
    /// DisableParallelization keeps this collection from running at the same time as any other
    /// collection, not only apart from its own tests.
    /// </summary>
    [CollectionDefinition("Part002_003 WinForms and LogController", DisableParallelization = true)]
    public class Part002003Collection { }

    /// <summary>WinForms under xvfb; LogController is one instance for the process, so these run alone.</summary>
    [Collection("Part002_003 WinForms and LogController")]
    public class UiTests
    {
        /// <summary>
        /// Looks up a private instance field by its exact name. If the field is renamed or missing,
        /// GetField returns null and the call fails with a NullReferenceException instead of an
        /// assertion message.
        /// </summary>
        static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// readlink fills the buffer with no trailing NUL and returns the byte count, or -1 on
        /// failure, so the caller must slice the buffer by the returned length.
        /// </summary>
        [DllImport("libc")]
        static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>The files this process holds open (Linux /proc).</summary>
        static string[] OpenFiles() => Directory.GetFiles("/proc/self/fd")
            .Select(fd => { var b = new byte[4096]; int n = readlink(fd, b, b.Length); return n > 0 ? Encoding.UTF8.GetString(b, 0, n) : ""; }).ToArray();

        /// <summary>
        /// Runs once for each tree type, so both LogTree classes must build the same node layout
        /// from the same sequence of controller calls.
        /// </summary>
        [Theory]
        [InlineData(typeof(BELNOLIO.Logging.LogTree))]
        [InlineData(typeof(RenraRa.UserControls.Log.LogTree))]
        public void LogTree_ShowsCategoriesMessagesErrorsAndWarningsFromLogController(Type treeType)
        {
            // CreateInstance needs a public parameterless constructor, and the cast requires both
            // types to derive from UserControl.
            var tree = (UserControl)Activator.CreateInstance(treeType);
            using (var form = new Form())
            {
                form.Controls.Add(tree);
                // Showing the form and pumping messages once creates the window handles before any
                // log events arrive.
                form.Show();
                Application.DoEvents();
                try
                {
                    var log = LogController.Instance;
                    // StartLog and EndLog become the two root nodes. OpenAdmin adds a child under
                    // Start whose text is not the call's name, messages up to CloseAdmin nest
                    // beneath it, and NewItem adds a sibling of that admin node.
                    log.StartLog();
                    log.OpenAdmin();
                    log.NewMessage("Ansluten");
                    log.ItemError("Fel i fil");
                    log.ItemWarning("Saknar kund");
                    log.CloseAdmin();
                    log.NewItem("Faktura 12");
                    log.ItemClose();
                    log.EndLog();

                    var nodes = Field<TreeView>(tree, "treeView1").Nodes;
                    Assert.Equal(new[] { "Start", "Avslutad" }, nodes.Cast<TreeNode>().Select(n => n.Text));
                    var start = nodes[0];
                    Assert.Equal(new[] { "Ansluter till Visma Administration", "Faktura 12" }, start.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    var admin = start.Nodes[0].Nodes;
                    Assert.Equal(new[] { "Ansluten", "Fel i fil", "Saknar kund" }, admin.Cast<TreeNode>().Select(n => n.Text));
                    // The image index marks the kind of entry: 0 for a plain message, 2 for an
                    // error and 4 for a warning, taken from an image list of five.
                    Assert.Equal(new[] { 0, 2, 4 }, admin.Cast<TreeNode>().Select(n => n.ImageIndex));
                    Assert.Equal(5, Field<ImageList>(tree, "imageList1").Images.Count);
                }
                finally
                {
                    // The tree stays subscribed to the singleton: later tests get a fresh controller.
                    typeof(LogController).GetField("ctrl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                }
            }
        }

        [Fact]
        public void SplashWindow_ShowsTitleAndProgressAndClosesOnDismissAfterItsTimer()
        {
            // Instance hands out one shared window; once that window is disposed, a later call
            // returns a different one, as checked below.
            var splash = SplashWindow.Instance;
            splash.SetAppTitle("Calsato");
            splash.Show();
            Application.DoEvents();

            Assert.Equal("Calsato", Field<Label>(splash, "ApptitleLabel").Text);
            Assert.NotNull(splash.BackgroundImage);
            splash.ProgressInfo = "Läser profiler";
            splash.Progress = 40;
            Assert.Equal("Läser profiler", splash.ProgressInfo);
            Assert.Equal(40, splash.Progress);
            Assert.True(Field<ProgressBar>(splash, "Progressbar").Visible);
            // A negative value such as -1 is stored as 0 and hides the bar, whereas 40 left the
            // bar visible.
            splash.Progress = -1;
            Assert.Equal(0, splash.Progress);
            Assert.False(Field<ProgressBar>(splash, "Progressbar").Visible);

            // Dismissed before the hide timer ticked: it stays up until the tick closes it.
            SplashWindow.Dismiss();
            Assert.False(splash.IsDisposed);
            // The limit is the hide time converted from milliseconds by integer division, plus
            // five seconds of margin; a hide time of 3000 would give 8 seconds.
            var until = DateTime.Now.AddSeconds(SplashWindow.STANDARD_SPLASH_HIDE_TIME / 1000 + 5);
            while (!splash.IsDisposed && DateTime.Now < until)
            {
                // DoEvents processes pending window messages on this thread, which is where a
                // timer tick queued as a message and the close it triggers get handled; sleeping
                // alone would handle neither.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(splash.IsDisposed);
            var next = SplashWindow.Instance;
            Assert.NotSame(splash, next);
            next.Dispose();
            // Clearing the private static field makes the next test's Instance build a new window
            // instead of handing back the one disposed here.
            typeof(SplashWindow).GetField("me", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void SendLogsForm_Send_ZipsTheFolderAndPostsItToTheLogApi()
        {
            // A GUID-named root keeps runs apart, and the checks on root/Calsato below assert that
            // no temporary zip is left beside the log folder.
            string root = Path.Combine(Path.GetTempPath(), "calsato-logs-" + Guid.NewGuid().ToString("N"));
            string logs = Path.Combine(root, "Calsato", "Logs");
            Directory.CreateDirectory(logs);
            File.WriteAllText(Path.Combine(logs, "Calsato.log"), "rad 1");
            File.WriteAllText(Path.Combine(logs, "Calsato.log.1"), "rad 0");
            // Binding port 0 lets the OS pick a free port, which is released again so the server
            // can claim it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var server = new BackOffice.BackOfficeServer($"http://127.0.0.1:{port}/", Path.Combine(root, "installers"), Path.Combine(root, "data"));
            server.Start();
            try
            {
                SendLogsForm.Send(server.Prefix, logs, "Calsato", "support+loggar@example.com", "Fel vid import");

                // Once Send returns, no descriptor of this process may point into the app folder,
                // so the zip and every log file must already be closed.
                Assert.DoesNotContain(OpenFiles(), f => f.StartsWith(Path.Combine(root, "Calsato")));
                var stored = Directory.GetFiles(server.LogsFolder, "*.zip").Single();
                Assert.EndsWith("_Calsato_LogFiles_to_support+loggar@example.com.zip", stored);
                // Both the current log and its rotated .1 file sit at the archive root, with no
                // folder path in the entry names.
                using (var zip = ZipFile.OpenRead(stored))
                    Assert.Equal(new[] { "Calsato.log", "Calsato.log.1" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
                // The message is saved by the server beside the zip, under the zip's name plus
                // .message.txt.
                Assert.Equal("Fel vid import", File.ReadAllText(stored + ".message.txt"));
                Assert.False(File.Exists(Path.Combine(root, "Calsato", "Calsato_LogFiles_to_support+loggar@example.com.zip")));

                // An application name made only of whitespace is rejected with
                // ArgumentNullException before anything is posted.
                Assert.Throws<ArgumentNullException>(() => SendLogsForm.Send(server.Prefix, logs, " ", "support@example.com"));
                server.Dispose();
                // With the server stopped, the post fails and Send reports it as a plain Exception
                // naming the recipient; the temporary zip is removed in this case too.
                var ex = Assert.Throws<Exception>(() => SendLogsForm.Send(server.Prefix, logs, "Calsato", "support@example.com"));
                Assert.Equal("Kan inte skicka loggfiler till support@example.com.", ex.Message);
                Assert.False(File.Exists(Path.Combine(root, "Calsato", "Calsato_LogFiles_to_support@example.com.zip")));
            }
            finally
            {
                // Dispose runs here a second time after the call inside the test, so the server
                // must accept repeated calls.
                server.Dispose();
                Directory.Delete(root, true);
            }
        }
    }
}
