/*
 * Copies every delivery-term record from the ADK cursor into TermsOfDeliveryLM objects and indexes
 * them by uppercased code.
 */
using BELNOLIO.Adk.Models;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Extensions
{
    public static class TermsOfDeliveryHelperExtension
    {
        public static List<TermsOfDeliveryLM> GetAll(this TermsOfDelivery model)
        {
            var list = new List<TermsOfDeliveryLM>();

            bool isActive = model.AdkNavFirst();

            // Each row is snapshotted before AdkNavNext advances the cursor; if AdkNavFirst
            // returns false, the list stays empty.
            while (isActive)
            {
                var record = new TermsOfDeliveryLM(model);

                isActive = model.AdkNavNext(true);

                list.Add(record);
            }

            return list;
        }

        public static Dictionary<string, TermsOfDeliveryLM> ToDictCode(this TermsOfDelivery model)
        {
            // Blank codes are dropped, and duplicates that differ only in case keep the first
            // record read.
            return
                GetAll(model)
                .Where(w => !string.IsNullOrEmpty(w.Code))
                .GroupBy(w => (w.Code ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.Code ?? string.Empty).ToUpper(), d => d);
        }
    }
}
