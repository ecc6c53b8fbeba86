/*
 * Copies every way-of-delivery record from the ADK cursor into WayOfDeliveryLM objects and indexes
 * them by uppercased code.
 */
using BELNOLIO.Adk.Models;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Extensions
{
    public static class WaysOfDeliveryHelperExtension
    {
        public static List<WayOfDeliveryLM> GetAll(this WayOfDelivery model)
        {
            var list = new List<WayOfDeliveryLM>();

            bool isActive = model.AdkNavFirst();

            // The record is copied before AdkNavNext moves the cursor; if AdkNavFirst returns
            // false, the list stays empty.
            while (isActive)
            {
                var record = new WayOfDeliveryLM(model);

                isActive = model.AdkNavNext(true);

                list.Add(record);
            }

            return list;
        }

        public static Dictionary<string, WayOfDeliveryLM> ToDictCode(this WayOfDelivery model)
        {
            // Blank codes are skipped, and codes equal apart from case keep only the first record
            // read, so "bil" and "BIL" give one key, "BIL".
            return
                GetAll(model)
                .Where(w => !string.IsNullOrEmpty(w.Code))
                .GroupBy(w => (w.Code ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.Code ?? string.Empty).ToUpper(), d => d);
        }
    }

    /// <summary>
    /// Modellklass för lev/transportsätt utgående från ADK modellklass
    /// </summary>
    public class WayOfDeliveryLM
    {
        /// <summary>
        /// A null model yields empty strings rather than nulls; otherwise Code and Text are copied
        /// untrimmed.
        /// </summary>
        public WayOfDeliveryLM(WayOfDelivery model)
        {
            if (model == null)
            {
                Code = string.Empty;
                Text = string.Empty;
                return;
            }

            Code = model.Code;
            Text = model.Text;
        }

        /// <summary>
        /// Lev/tranportsätt
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Beskrivning
        /// </summary>
        public string Text { get; set; }
    }
}
