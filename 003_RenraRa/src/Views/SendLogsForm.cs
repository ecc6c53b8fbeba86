using BELNOLIO.Logging;
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;

namespace RenraRa.Views;

/// <summary>
/// Formulär för att skicka loggfiler via API.
/// </summary>
public partial class SendLogsForm : Form
{
    private readonly string _baseUrl;
    private const string DefaultUrl = "https://services.logs.example/sendlogs/";

    /// <summary>
    /// Standardkonstruktor.
    /// </summary>
    public SendLogsForm()
    {
    }

    /// <summary>
    /// Konstruktor med parametrar.
    /// </summary>
    /// <param name="baseUrl">API URL</param>
    /// <param name="logFilesPath">Sökväg till loggfiler</param>
    /// <param name="programName">Programmets namn</param>
    /// <param name="emailReceiver">Mottagarens e-post</param>
    public SendLogsForm(string baseUrl, string logFilesPath, string programName, string emailReceiver)
    {
        InitializeComponent();
        // A blank or whitespace URL falls back to DefaultUrl.
        _baseUrl = string.IsNullOrWhiteSpace(baseUrl) ? DefaultUrl : baseUrl;
        TBLogFiles.Text = logFilesPath;
        TBProgramName.Text = programName;
        TBReceiverEmail.Text = emailReceiver;
    }

    /// <summary>
    /// Öppna dialogruta för att välja katalog med loggfiler.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        folderBrowserDialog1.Description = "Sökväg till loggfiler";
        folderBrowserDialog1.SelectedPath = TBLogFiles.Text;
        if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
        {
            TBLogFiles.Text = folderBrowserDialog1.SelectedPath;
            // Program name defaults to the folder above the selected one, e.g. C:\App\Logs gives
            // App.
            TBProgramName.Text = Directory.GetParent(TBLogFiles.Text)?.Name;
            TBProgramName.Focus();
        }
    }

    /// <summary>
    /// Skicka loggfilerna.
    /// </summary>
    private void btnSend_Click(object sender, EventArgs e)
    {
        try
        {
            Send(_baseUrl, TBLogFiles.Text, TBProgramName.Text, TBReceiverEmail.Text, TBMessage.Text);
            MessageBox.Show("Loggfiler skickade till " + TBReceiverEmail.Text, "Skicka loggfiler", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The form closes only after a successful send; on failure it stays open so the fields
            // can be corrected.
            Close();
        }
        catch (ArgumentNullException ane)
        {
            LogController.Instance.ItemError("Sökväg loggfiler, Program namn eller E-post mottagare saknas.", ane);
            MessageBox.Show("Fyll i Sökväg loggfiler, Program namn och E-post mottagare!", "Skicka", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        catch (Exception ex)
        {
            LogController.Instance.ItemError("Skicka loggfiler: " + ex.Message, ex);
            MessageBox.Show("Fel: " + ex.Message, "Skicka", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Skicka loggfiler till API.
    /// </summary>
    /// <param name="baseUrl">API URL</param>
    /// <param name="logFilesPath">Sökväg till loggfiler</param>
    /// <param name="programName">Programmets namn</param>
    /// <param name="emailReceiver">Mottagarens e-post</param>
    /// <param name="message">Ett meddelande</param>
    /// <exception cref="ArgumentNullException">ArgumentNullException</exception>
    /// <exception cref="Exception">Exception</exception>
    public static void Send(string baseUrl, string logFilesPath, string programName, string emailReceiver, string message = "")
    {
        LogController.Instance.ItemInfo("Skicka loggfiler i katalog " + logFilesPath + " till " + emailReceiver);

        // This check runs before the try block, so its ArgumentNullException reaches the caller
        // unwrapped and btnSend_Click can show the fill-in prompt.
        if (string.IsNullOrWhiteSpace(logFilesPath) || string.IsNullOrWhiteSpace(programName) || string.IsNullOrWhiteSpace(emailReceiver))
        {
            throw new ArgumentNullException();
        }

        var zipFile = new FileInfo(Path.Combine(new DirectoryInfo(logFilesPath).Parent!.FullName, programName + "_LogFiles_to_" + emailReceiver + ".zip"));

        try
        {
            // Check if zipFile exists
            if (File.Exists(zipFile.FullName))
            {
                // Delete file before creating a new one.
                File.Delete(zipFile.FullName);
            }

            // Compress logfile directory to a zip file
            ZipFile.CreateFromDirectory(logFilesPath, zipFile.FullName, CompressionLevel.Fastest, false);

            // Send file to API
            using var content = new StreamContent(File.Open(zipFile.FullName, FileMode.Open));
            content.Headers.Add("Content-Type", "application/octet-stream");
            using var httpClient = new HttpClient { BaseAddress = new Uri(baseUrl) };
            // A null message is sent as an empty string, and the file name and message are escaped
            // for the query string.
            using var response = httpClient.PostAsync("api/log?fileName=" + Uri.EscapeDataString(zipFile.Name) + "&message=" + Uri.EscapeDataString(message ?? ""), content).Result;
            // Only status 200 counts as success; any other code, including other 2xx codes, is
            // treated as a failure.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new Exception("Kan inte skicka loggfiler till " + emailReceiver + ".");
            }

            LogController.Instance.ItemInfo("Loggfiler skickade till " + emailReceiver);
        }
        catch (Exception ex)
        {
            // Every failure inside the try, including a non-200 reply, is rethrown with the
            // original as inner exception; the finally block still deletes the zip.
            throw new Exception("Kan inte skicka loggfiler till " + emailReceiver + ".", ex);
        }
        finally
        {
            // Check if zipFile exists
            if (File.Exists(zipFile.FullName))
            {
                // Delete file after send
                File.Delete(zipFile.FullName);
            }
        }
    }
}
