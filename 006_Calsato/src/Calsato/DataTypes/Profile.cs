/*
 * Holds one company's settings as a bindable object. The constructor fills defaults, the scalar
 * properties write through Set, which stores a changed value and raises PropertyChanged with the
 * property's own name, and XmlSerializer reads and writes the public properties when the settings
 * file is loaded or saved. Date ranges start at today, text at empty, numbers at zero, the last
 * payment run at null, and the two endpoints as fresh FtpConfig objects.
 */
using CalraNor.Models;
using RenraRa.UserControls.SFTP;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Calsato.DataTypes
{
    /// <summary>
    /// One company the program works for: its connection settings (those of CommonSettings), the
    /// reminder, collection and payment rules ProfileControl edits, and the two SFTP/FTP endpoints
    /// payments are fetched from. Every setter raises PropertyChanged so bound controls follow.
    /// Stored with XmlSerializer in StdAppSettings.Profiles.
    /// </summary>
    public class Profile : CommonSettings
    {
        /// <summary>
        /// XmlSerializer builds each profile through this constructor before applying the stored
        /// elements, so any value absent from the file keeps the default set here.
        /// </summary>
        public Profile()
        {
            // Each from/to pair starts equal, at today's date at midnight, a range of one day
            // until the user or a run changes it.
            InvoicesFromDate = InvoicesToDate = DateTime.Today;
            RemindersAndInkasooFromDate = RemindersAndInkasooToDate = DateTime.Today;
            InkassoModuleFromDate = InkassoModuleToDate = DateTime.Today;
            // Created here so code reading an endpoint's Hostname or Folder on a new profile never
            // meets a null FtpConfig.
            SFTPPayments = new FtpConfig();
            SFTPCustomerPayments = new FtpConfig();
        }

        /// <summary>
        /// Text fields start as empty rather than null, so bound text boxes and string comparisons
        /// on a new profile see "".
        /// </summary>
        string name = string.Empty;
        public string Name { get { return name; } set { Set(ref name, value); } }

        string endcustomerid = string.Empty;
        public string EndCustomerId { get { return endcustomerid; } set { Set(ref endcustomerid, value); } }

        string defaultpaymentcode = string.Empty;
        public string DefaultPaymentCode { get { return defaultpaymentcode; } set { Set(ref defaultpaymentcode, value); } }

        string excludedpaymentterms = string.Empty;
        public string ExcludedPaymentTerms { get { return excludedpaymentterms; } set { Set(ref excludedpaymentterms, value); } }

        string paymentsterms_invoicefilter = string.Empty;
        public string PaymentsTerms_InvoiceFilter { get { return paymentsterms_invoicefilter; } set { Set(ref paymentsterms_invoicefilter, value); } }

        /// <summary>
        /// The ages and thresholds default to zero; the months unit is stated only for the payment
        /// and database ages below.
        /// </summary>
        int maximumdocumentagereminderinkasso;
        public int MaximumDocumentAgeReminderInkasso { get { return maximumdocumentagereminderinkasso; } set { Set(ref maximumdocumentagereminderinkasso, value); } }

        int maximumdocumentagecustomerinvoices;
        public int MaximumDocumentAgeCustomerInvoices { get { return maximumdocumentagecustomerinvoices; } set { Set(ref maximumdocumentagecustomerinvoices, value); } }

        int maximumdocumentagepaymentstates;
        public int MaximumDocumentAgePaymentStates { get { return maximumdocumentagepaymentstates; } set { Set(ref maximumdocumentagepaymentstates, value); } }

        int maximumdocumentagepayments;
        /// <summary>Months back from today that the payment import loads invoices.</summary>
        public int MaximumDocumentAgePayments { get { return maximumdocumentagepayments; } set { Set(ref maximumdocumentagepayments, value); } }

        int maximumdocumentagedatabase;
        /// <summary>Months of payment history kept in the SQLite database.</summary>
        public int MaximumDocumentAgeDatabase { get { return maximumdocumentagedatabase; } set { Set(ref maximumdocumentagedatabase, value); } }

        int maximumdocumentageinkassomodule;
        public int MaximumDocumentAgeInkassoModule { get { return maximumdocumentageinkassomodule; } set { Set(ref maximumdocumentageinkassomodule, value); } }

        double minimumbalance;
        public double MinimumBalance { get { return minimumbalance; } set { Set(ref minimumbalance, value); } }

        double reminderfee;
        public double ReminderFee { get { return reminderfee; } set { Set(ref reminderfee, value); } }

        double minimumbalanceinkassomodule;
        public double MinimumBalanceInkassoModule { get { return minimumbalanceinkassomodule; } set { Set(ref minimumbalanceinkassomodule, value); } }

        /// <summary>
        /// Nullable, so a profile that has never had a payment run shows no time instead of
        /// DateTime.MinValue.
        /// </summary>
        DateTime? paymenttimestamp;
        /// <summary>When payments were last run; shown read-only.</summary>
        public DateTime? PaymentTimeStamp { get { return paymenttimestamp; } set { Set(ref paymenttimestamp, value); } }

        int reminderthresholdindays;
        public int ReminderThresholdInDays { get { return reminderthresholdindays; } set { Set(ref reminderthresholdindays, value); } }

        int inkassotimethresholdindays;
        public int InkassoTimeThresholdInDays { get { return inkassotimethresholdindays; } set { Set(ref inkassotimethresholdindays, value); } }

        DateTime invoicesfromdate;
        public DateTime InvoicesFromDate { get { return invoicesfromdate; } set { Set(ref invoicesfromdate, value); } }

        DateTime invoicestodate;
        public DateTime InvoicesToDate { get { return invoicestodate; } set { Set(ref invoicestodate, value); } }

        DateTime remindersandinkasoofromdate;
        public DateTime RemindersAndInkasooFromDate { get { return remindersandinkasoofromdate; } set { Set(ref remindersandinkasoofromdate, value); } }

        DateTime remindersandinkasootodate;
        public DateTime RemindersAndInkasooToDate { get { return remindersandinkasootodate; } set { Set(ref remindersandinkasootodate, value); } }

        bool sendemailwhenfailedpayment;
        public bool SendEmailWhenFailedPayment { get { return sendemailwhenfailedpayment; } set { Set(ref sendemailwhenfailedpayment, value); } }

        DateTime inkassomodulefromdate;
        public DateTime InkassoModuleFromDate { get { return inkassomodulefromdate; } set { Set(ref inkassomodulefromdate, value); } }

        DateTime inkassomoduletodate;
        public DateTime InkassoModuleToDate { get { return inkassomoduletodate; } set { Set(ref inkassomoduletodate, value); } }

        int nr_of_remininders_before_inkasomodule;
        public int Nr_Of_Remininders_Before_InkasoModule { get { return nr_of_remininders_before_inkasomodule; } set { Set(ref nr_of_remininders_before_inkasomodule, value); } }

        int days_from_reminders_to_inkassomodule;
        public int Days_From_Reminders_To_InkassoModule { get { return days_from_reminders_to_inkassomodule; } set { Set(ref days_from_reminders_to_inkassomodule, value); } }

        /// <summary>Where payment files are fetched from (PaymentController.DownloadFiles).</summary>
        public FtpConfig SFTPPayments { get; set; }

        /// <summary>Where customer payment files are fetched from (DownloadCustomerPayments).</summary>
        public FtpConfig SFTPCustomerPayments { get; set; }

        /// <summary>
        /// EqualityComparer&lt;T&gt;.Default compares by value for int, double, DateTime and string
        /// content, so a bound control writing back the value it already shows returns here and
        /// raises no event.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            // CallerMemberName fills propertyName with the calling property, e.g. "ReminderFee"
            // from ReminderFee's setter. The event is raised after the field is assigned, so
            // handlers reading the property get the new value.
            this.FirePropertyChanged(propertyName);
        }
    }
}
