/*
 * Sends PDF and XPS files to a named printer. A PDF can first be turned upside down: every page is
 * rotated 180 degrees and saved back into the same file. PdfiumViewer then loads the file and
 * prints it, with default settings apart from the printer name. An XPS file is copied byte for
 * byte into a job on the print queue found by GetPrintQueue. That queue comes from the local print
 * server, or from the named remote server for a \\machine\queue name.
 */
using PdfiumViewer;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Printing;
using System.Text.RegularExpressions;

namespace CalraNor.Helpers
{
    public class PrinterHelper
    {
        public static void PrintPdfFile(string fileName, string printerName, bool reversePageOrientation = false)
        {
            // The rotation overwrites the original file, so it is permanent, and it must be saved
            // before the file is reopened for printing below.
            if (reversePageOrientation)
            {
                using (var pdfDoc = new Spire.Pdf.PdfDocument())
                {
                    pdfDoc.LoadFromFile(fileName);
                    foreach (Spire.Pdf.PdfPageBase page in pdfDoc.Pages)
                    {
                        page.Rotation = Spire.Pdf.PdfPageRotateAngle.RotateAngle180;
                    }
                    pdfDoc.SaveToFile(fileName);
                }
            }

            using (var document = PdfDocument.Load(fileName))
            {
                using (var doc = document.CreatePrintDocument())
                {
                    var pSettings = doc.PrinterSettings;
                    // Only the printer is chosen; paper, copies and other settings keep their
                    // defaults.
                    pSettings.PrinterName = printerName;

                    doc.PrinterSettings = pSettings;
                    doc.Print();
                }
            }
        }
        public static void PrintXpsFile(string fileName, string printerName, bool reversePageOrientation)
        {
            FileInfo fileInfo = new FileInfo(fileName);

            using PrintQueue queue = GetPrintQueue(printerName);

            using (StreamReader xpsReader = new StreamReader(fileName))
            {
                //open stream to print queue - specify same name as XPS source file
                using (PrintQueueStream xpsPrintStream = new PrintQueueStream(queue, fileInfo.Name, true))
                {
                    // Copies the raw file bytes into the queue stream; the job is named after the
                    // file name without its folder.
                    xpsReader.BaseStream.CopyTo(xpsPrintStream);
                }
            }
        }

        public static PrintQueue GetPrintQueue(string printerName)
        {
            LocalPrintServer localPrintServer = new LocalPrintServer();

            // For example, "\\srv01\Office Laser" splits into machine "\\srv01" and queue "Office
            // Laser"; a plain name such as "Office Laser" does not match and is looked up on the
            // local print server.
            Match match = Regex.Match(printerName, @"(?<machine>\\\\.*?)\\(?<queue>.*)");
            PrintQueue printQueue;
            if (match.Success)
            {
                // The remote server is opened with UsePrinter access.
                PrintServer printServer = new PrintServer(match.Groups["machine"].Value, PrintSystemDesiredAccess.UsePrinter);
                printQueue = printServer.GetPrintQueue(match.Groups["queue"].Value);
            }
            else
                printQueue = localPrintServer.GetPrintQueue(printerName);

            return printQueue;
        }
    }
}
