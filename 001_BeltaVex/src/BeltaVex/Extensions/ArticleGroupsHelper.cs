/*
 * Reads every article group by walking the ADK model as a cursor, copying each record's code and
 * text into a lookup object, and can index those copies by upper-cased code.
 */
using BELNOLIO.Adk.Models;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Extensions
{
    public static class ArticleGroupsHelper
    {
        /// <summary>
        /// Returns an empty list when AdkNavFirst finds no record.
        /// </summary>
        public static List<ArticleGroupLookupModel> GetAll(this ArticleGroup model)
        {
            List<ArticleGroupLookupModel> ret = new List<ArticleGroupLookupModel>();

            var et = model.AdkNavFirst();
            while (et)
            {
                // The copy is taken before AdkNavNext moves the shared model on; built after it,
                // each copy would hold the following record's values.
                ArticleGroupLookupModel newItem = new ArticleGroupLookupModel(model);
                et = model.AdkNavNext(true);
                ret.Add(newItem);
            }

            return ret;
        }
        /// <summary>
        /// Codes equal apart from case share one upper-cased key, the first in navigation order
        /// winning, so "ab" then "AB" gives key "AB" holding the "ab" record; lookups must use
        /// upper-cased codes because keys compare case-sensitively.
        /// </summary>
        public static Dictionary<string, ArticleGroupLookupModel> ToDictCode(this ArticleGroup model)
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

    public class ArticleGroupLookupModel
    {
        public ArticleGroupLookupModel(ArticleGroup model)
        {
            Code = model.Code;
            Text = model.Text;
        }

        public string Code { get; set; }
        public string Text { get; set; }
    }
}
