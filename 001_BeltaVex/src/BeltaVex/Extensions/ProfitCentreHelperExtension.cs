/*
 * Gets all profit centres through ProfitCentreHelper and indexes them by upper-cased code,
 * dropping blank codes and keeping the first record of any codes equal apart from case.
 */
using BELNOLIO.Adk.Models;
using BeltaVex.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Extensions
{
    public static class ProfitCentreHelperExtension
    {

        /// <summary>
        /// Calls the helper directly, which yields the same list as GetAll below.
        /// </summary>
        public static Dictionary<string, ProfitCentreLM> ToDictCode(this ProfitCentre model)
        {
            return
                ProfitCentreHelper<ProfitCentreLM>
                    .GetAll(model)
                    .Where(w => !string.IsNullOrEmpty(w.Code))
                    .GroupBy(w => (w.Code ?? string.Empty).ToUpper())
                    .Select(y => y.First())
                    .ToDictionary(d => (d.Code ?? string.Empty).ToUpper())
                ;
        }
        
        public static List<ProfitCentreLM> GetAll(this ProfitCentre model) => ProfitCentreHelper<ProfitCentreLM>.GetAll(model);

    }
}
