/*
 * Reads every currency record through the ADK cursor into detached CurrencyLM copies and indexes
 * them by code or by country. Both dictionary methods call GetAll, so each call walks all records
 * again from the first.
 */
using BELNOLIO.Adk.Models;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Extensions
{
    public static class CurrencyHelperExtension
    {
        public static List<CurrencyLM> GetAll(this Currency model)
        {
            var list = new List<CurrencyLM>();

            bool isActive = model.AdkNavFirst();

            // The record is copied before AdkNavNext moves the cursor, so each copy holds the row
            // that was current; an empty table leaves the list empty.
            while (isActive)
            {
                var record = new CurrencyLM(model);

                isActive = model.AdkNavNext(true);

                list.Add(record);
            }

            return list;
        }

        public static Dictionary<string, CurrencyLM> ToDictCode(this Currency model)
        {
            // Blank codes are dropped, and codes differing only in case share one uppercase key
            // holding the first record read: "sek" then "SEK" give key "SEK" mapped to the "sek"
            // record. Because of this, ToDictionary never meets a duplicate key.
            return
                GetAll(model)
                .Where(w => !string.IsNullOrEmpty(w.Code))
                .GroupBy(w => (w.Code ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.Code ?? string.Empty).ToUpper(), d => d);
        }

        public static Dictionary<string, CurrencyLM> ToDictISO(this Currency model)
        {
            // Keyed by the uppercased Country value, not by Code.
            return
                GetAll(model)
                .Where(w => !string.IsNullOrEmpty(w.Country))
                .GroupBy(w => (w.Country ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.Country ?? string.Empty).ToUpper(), d => d);
        }
    }

    /// <summary>
    /// Modellklass för valutor utgående från ADK modellklass
    /// </summary>
    public class CurrencyLM
    {
        /// <summary>
        /// Snapshots the current row's values.
        /// </summary>
        public CurrencyLM(Currency model)
        {
            Code = model.Code;
            Buy = model.Buy;
            Sell = model.Sell;
            Country = model.Country;
            Date = model.DateOfRegistration;
        }

        /// <summary>
        /// ISO valuta 
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Köpkurs
        /// </summary>
        public double Buy { get; private set; }

        /// <summary>
        /// Säljkurs
        /// </summary>
        public double Sell { get; private set; }

        /// <summary>
        /// Landskod (ISO)
        /// </summary>
        public string Country { get; private set; }

        /// <summary>
        /// Datum för registrering av valutakurs.
        /// </summary>
        public System.DateTime Date { get; private set; }
    }
}
