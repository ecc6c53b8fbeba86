/*
 * Reads all dispatchers by walking the ADK model as a cursor, copying each record's Id, text and
 * our customer number, and can index the copies by upper-cased code or customer number.
 */
using BELNOLIO.Adk.Models;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Extensions
{
    public static class DispatcherHelperExtension
    {
        public static List<DispatcherLM> GetAll(this Dispatcher model)
        {
            List<DispatcherLM> ret = new List<DispatcherLM>();

            var et = model.AdkNavFirst();
            while (et)
            {
                // Built before AdkNavNext moves the shared model, so the copy holds the current
                // record.
                DispatcherLM newItem = new DispatcherLM(model);
                et = model.AdkNavNext(true);
                ret.Add(newItem);
            }

            return ret;
        }

        /// <summary>
        /// Keys are the upper-cased Id, stored in Code; blank ones are dropped and case-only
        /// duplicates keep the first record in navigation order.
        /// </summary>
        public static Dictionary<string, DispatcherLM> ToDictCode(this Dispatcher model)
        {
            return
                model
                .GetAll()
                .Where(w => !string.IsNullOrEmpty(w.Code))
                .GroupBy(w => (w.Code ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.Code ?? string.Empty).ToUpper())
            ;
        }

        /// <summary>
        /// Returns the same dictionary as ToDictOurCustomerNo; the Obsolete attribute flags every
        /// call site.
        /// </summary>
        [System.Obsolete("This method is wronglynamed use ToDictOurCustomerNo instead")]
        public static Dictionary<string, DispatcherLM> ToDictISO(this Dispatcher model)
        {
            return model.ToDictOurCustomerNo();
        }

        /// <summary>
        /// Dispatchers without a customer number are left out; with "k12" and "K12" only the first
        /// read is kept, under "K12".
        /// </summary>
        public static Dictionary<string, DispatcherLM> ToDictOurCustomerNo(this Dispatcher model)
        {
            return
                model
                .GetAll()
                .Where(w => !string.IsNullOrEmpty(w.OurCustomerNo))
                .GroupBy(w => (w.OurCustomerNo ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.OurCustomerNo ?? string.Empty).ToUpper())
            ;
        }
    }

    public class DispatcherLM
    {
        public DispatcherLM(Dispatcher model)
        {
            // Code takes the model's Id, so ToDictCode is keyed by Id.
            Code = model.Id;
            Text = model.Text;
            OurCustomerNo = model.Our_customer_number;
        }

        public string Code { get; set; }
        /// <summary>
        /// Vårt NKR nummer / kundnummer som det går att nå dom med.
        /// </summary>
        public string OurCustomerNo { get; set; }
        public string Text { get; set; }


    }
}
