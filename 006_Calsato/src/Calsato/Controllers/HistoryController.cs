/*
 * Keeps a local SQLite history of sent reminders, payment-journal entries and credit invoices, all
 * through the shared SQLiteController.Instance.Db connection. Reminder rows carry a ReminderCount:
 * AddAll stores new reminders with 1, the two inkasso setters store 2, and FromInkassoToReminder
 * steps rows back to 1. The readers load whole tables into dictionaries keyed by invoice number or
 * Id, so callers can check earlier state before calling the writers. The reminder writers handle
 * each row on its own, logging each failure plus one fatal summary, while the payment and credit
 * writers insert in a single batch call.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using BELNOLIO.Logging;
using System.Windows.Forms;
using RenraRa;
using System.Data;
using BeltaVex;
using Calsato.Controllers;

namespace Calsato.Controllers
{
   public class HistoryController
   {
      /// <summary>
      /// Logger named after the declaring type, found once through reflection when the class is
      /// first used.
      /// </summary>
      private static log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
      
      internal static Dictionary<long, RemindersHistoryItem> GetHistory()
      {
         // ToDictionary throws if two rows share an InvoiceNo, so this expects at most one row per
         // invoice.
         Dictionary<long, RemindersHistoryItem> history = SQLiteController.Instance.Db.Table<RemindersHistoryItem>().Select(w => w).ToDictionary(q => q.InvoiceNo);

         return history;
      }

      internal static Dictionary<long, RemindersHistoryItem> GetHistory(int minimumReminderCount)
      {
         // With minimumReminderCount 2, only rows set by SetAsInkasso or SetAsInkassoModule come
         // back; with 1, rows from AddAll are included too.
         Dictionary<long, RemindersHistoryItem> history = SQLiteController.Instance.Db.Table<RemindersHistoryItem>().Where(q => q.ReminderCount >= minimumReminderCount).Select(w => w).ToDictionary(q => q.InvoiceNo);

         return history;
      }

      internal static void AddAll(long[] invs, DateTime date)
      {
         // Date cuts the time of day, so every row stores midnight of the given day whatever time
         // the caller passes.
         RemindersHistoryItem[] items = invs.Select(q => new RemindersHistoryItem {
            InvoiceNo = q, 
            LastReminder = date.Date,
            ReminderCount = 1,
         }).ToArray();

         bool hasError = false;
         // Each insert has its own try, so one failing invoice is logged and the rest are still
         // inserted; hasError only leads to one fatal log after the loop.
         foreach (RemindersHistoryItem item in items) {
            try {
               SQLiteController.Instance.Db.Insert(item);
            } catch (Exception ex) {
               hasError = true;
               BELNOLIO.Logging.LogController.Instance.ItemError($"Misslyckades att lägga till på {item.InvoiceNo}. {ex.Message}", ex);
            }
         }

         if(hasError) {
            logger.Fatal("SQLITE error occured");
         }
            
      }

      internal static void SetAsInkasso(long[] invs, DateTime date)
      {
         // Same shape as AddAll but with count 2 and Update, so it changes stored rows instead of
         // adding new ones.
         RemindersHistoryItem[] items = invs.Select(q => new RemindersHistoryItem {
            InvoiceNo = q,
            LastReminder = date.Date,
            ReminderCount = 2,
         }).ToArray();

         bool hasError = false;
         foreach (RemindersHistoryItem item in items) {
            try {
               SQLiteController.Instance.Db.Update(item);
            } catch (Exception ex) {
               hasError = true;
               BELNOLIO.Logging.LogController.Instance.ItemError($"Misslyckades att sätta inkasso skickad på {item.InvoiceNo}. {ex.Message}", ex);
            }
         }

         if(hasError) {
            logger.Fatal("SQLITE error occured");
         }
      }

      internal static Dictionary<string, PayJournalHistoryItem> GetPaymentHistory()
      {
         var query = SQLiteController.Instance.Db.Table<PayJournalHistoryItem>().Select(w => w);

         // Keyed by Id; two rows with the same Id would make ToDictionary throw.
         return query.ToDictionary(q => q.Id);
      }

      internal static void AddAll(PayJournalHistoryItem[] items)
      {
         // InsertAll writes the whole array in one call with no error handling here, so a failure
         // reaches the caller.
         SQLiteController.Instance.Db.InsertAll(items);
      }

      internal static Dictionary<long, CreditInvoiceHistoryItem> GetCreditHistory()
      {
         Dictionary<long, CreditInvoiceHistoryItem> history = SQLiteController.Instance.Db.Table<CreditInvoiceHistoryItem>().Select(w => w).ToDictionary(q => q.InvoiceNo);

         return history;
      }

      internal static void AddAll(CreditInvoiceHistoryItem[] items) {
         SQLiteController.Instance.Db.InsertAll(items);
      }

      internal static void RemoveReminder(long[] docs)
      {
         // The full table is loaded so that only invoice numbers that have a history row are
         // deleted; other numbers in docs are skipped.
         Dictionary<long, RemindersHistoryItem> history = SQLiteController.Instance.Db.Table<RemindersHistoryItem>().Select(q => q).ToDictionary(q => q.InvoiceNo);
         List<RemindersHistoryItem> items = new List<RemindersHistoryItem>();

         foreach (long invoiceNo in docs) {
            if (history.TryGetValue(invoiceNo, out RemindersHistoryItem reminder)) {
               items.Add(reminder);
            }
         }

         if (items.Any()) {
            foreach (RemindersHistoryItem item in items) {
               // Deletes by passing InvoiceNo as the primary key value.
               SQLiteController.Instance.Db.Delete<RemindersHistoryItem>(item.InvoiceNo);
            }
         }
      }

      internal static void FromInkassoToReminder(long[] docs)
      {
         Dictionary<long, RemindersHistoryItem> history = SQLiteController.Instance.Db.Table<RemindersHistoryItem>().Select(q => q).ToDictionary(q => q.InvoiceNo);
         List<RemindersHistoryItem> items = new List<RemindersHistoryItem>();

         foreach (long invoiceNo in docs) {
            if (history.TryGetValue(invoiceNo, out RemindersHistoryItem reminder)) {
               items.Add(reminder);
            }
         }

         if (items.Any()) {
            foreach (RemindersHistoryItem item in items) {
               // Returns the row to the plain-reminder state; moving LastReminder back 10 days
               // turns a reminder dated the 20th into one dated the 10th.
               item.ReminderCount = 1;

               if (item.LastReminder != null) {
                  item.LastReminder = item.LastReminder.Value.AddDays(-10);
               }
            }
         }
         // Also runs when items is empty, and then no rows are written.
         SQLiteController.Instance.Db.UpdateAll(items);
      }

      internal static void SetAsInkassoModule(long[] invs, DateTime date)
      {
         RemindersHistoryItem[] items = invs.Select(q => new RemindersHistoryItem {
            InvoiceNo = q,
            LastReminder = date.Date,
            ReminderCount = 2,
         }).ToArray();

         bool hasError = false;
         foreach (RemindersHistoryItem item in items) {
            try {
               // InsertOrReplace stores the row whether or not the invoice already has one, while
               // SetAsInkasso only updates.
               SQLiteController.Instance.Db.InsertOrReplace(item);
            } catch (Exception ex) {
               hasError = true;
               BELNOLIO.Logging.LogController.Instance.ItemError($"Misslyckades att sätta inkasso skickad på {item.InvoiceNo}. {ex.Message}", ex);
            }
         }

         if(hasError) {
            logger.Fatal("SQLITE error occured");
         }
      }


   }
}
