/*
 * Gets all languages through LanguageHelper and can index them by upper-cased code, dropping blank
 * codes and keeping the first of any case-only duplicates.
 */
using BELNOLIO.Adk.Models;
using BeltaVex.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace  BeltaVex.Extensions
{
    public static class LanguageHelperExtension
    {
        public static List<LanguageLookupModel> GetAll(this Language model) => LanguageHelper<LanguageLookupModel>.GetAll(model);

        /// <summary>
        /// Lookups must use upper-cased codes because the dictionary compares keys
        /// case-sensitively.
        /// </summary>
        public static Dictionary<string, LanguageLookupModel> ToDictCode(this Language model)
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
    }
}
