/*
 * Copies each VerificateSeries record from the ADK cursor into VerificationLookupModel objects,
 * inactive ones included, and indexes them by uppercased VerSerie.
 */
using BELNOLIO.Adk.Models;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Extensions
{
    public static class VerificationHelperExtension
    {
        public static List<VerificationLookupModel> GetAll(this VerificateSeries model)
        {
            var list = new List<VerificationLookupModel>();

            var isActive = model.AdkNavFirst();

            // The snapshot is taken before AdkNavNext advances; an empty table yields an empty
            // list.
            while (isActive)
            {
                var record = new VerificationLookupModel(model);

                isActive = model.AdkNavNext(true);

                list.Add(record);
            }

            return list;
        }

        /// <summary>
        /// Lacks the this modifier, so it is called as
        /// VerificationHelperExtension.ToDictCode(series) rather than on the model. Blank series
        /// are dropped, and duplicates that differ only in case keep the first one read.
        /// </summary>
        public static Dictionary<string, VerificationLookupModel> ToDictCode(VerificateSeries model)
        {
            return
                GetAll(model)
                .Where(w => !string.IsNullOrEmpty(w.VerSerie))
                .GroupBy(w => (w.VerSerie ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.VerSerie ?? string.Empty).ToUpper(), d => d);
        }
    }

    /// <summary>
    /// Modellklass för verifikationsserier utgående från ADK modellklass
    /// </summary>
    public class VerificationLookupModel
    {
        public VerificationLookupModel(VerificateSeries model)
        {
            VerSerie = model.VerSerie;
            Name = model.Name;
            Active = model.Active;
        }

        public string VerSerie { get; set; }

        public string Name { get; set; }

        public bool Active { get; set; }
    }
}
