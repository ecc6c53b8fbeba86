/*
 * Exposes the project list from ProjectHelper both as a list and as a dictionary keyed by
 * uppercased project code.
 */
using BELNOLIO.Adk.Models;
using BeltaVex.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Extensions
{
    public static class ProjectHelperExtension
    {
        public static Dictionary<string, ProjectLookupModel> ToDictCode(this Project model)
        {
            // Blank codes are skipped, and codes equal apart from case keep only the first record,
            // so ToDictionary cannot hit a duplicate key.
            return
                ProjectHelper<ProjectLookupModel>.GetAll(model)
                .Where(w => !string.IsNullOrEmpty(w.Code))
                .GroupBy(w => (w.Code ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.Code ?? string.Empty).ToUpper(), d => d);
        }

        public static List<ProjectLookupModel> GetAll(this Project model)
        {
            return ProjectHelper<ProjectLookupModel>.GetAll(model);
        }
    }
}
