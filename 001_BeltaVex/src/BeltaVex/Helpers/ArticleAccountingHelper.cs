/*
 * Extension methods read every ArticleAccounting record by moving the given model's cursor from
 * first to last and copying each record into a lookup model. ToDictCode then keys those copies by
 * upper-cased code.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Helpers
{
    public static class ArticleAccountingHelper
    {        
        public static List<ArticleAccountingLookupModel> Get(this ArticleAccounting model)
        {
            var list = new List<ArticleAccountingLookupModel>();
            // The loop advances the caller's own model, so its position is changed by this call.
            for (var i = model.AdkNavFirst(); i; i = model.AdkNavNext(true))
            {
                var d = new ArticleAccountingLookupModel(model);
                list.Add(d);
            }
            return list;
        }


        public static Dictionary<string, ArticleAccountingLookupModel> ToDictCode(this ArticleAccounting model)
        {
            // Empty codes are dropped, and codes that differ only in case collapse to the first
            // one read. For example, "ab" then "AB" yield one key "AB", so ToDictionary cannot
            // meet a duplicate.
            return Get(model).Where(w => !string.IsNullOrEmpty(w.Code)).GroupBy(w => (w.Code ?? string.Empty).ToUpper()).Select(y => y.First()).ToDictionary(d => (d.Code ?? string.Empty).ToUpper());
        }
    }

    public class ArticleAccountingLookupModel
    {
        public ArticleAccountingLookupModel(ArticleAccounting model)
        {
            this.Code = model.Code;
            this.Text = model.Text;
            this.ProfitCentre = model.ProfitCentre;
            this.Project = model.Project;
            this.AccountStockChange = model.AccountStockChange;
        }

        public string AccountStockChange { get; set; }

        public string Code { get; set; }

        public string ProfitCentre { get; set; }

        public string Project { get; set; }

        public string Text { get; set; }
    }
}
