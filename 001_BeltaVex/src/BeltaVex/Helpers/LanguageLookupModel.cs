/*
 * Holds one language code, its text and its ISO flag, filled from a Language model or from a SPRAK
 * row, either directly or through the constructors.
 */
using BELNOLIO.Adk.Models;
using System;
using System.Data;

namespace BeltaVex.Helpers
{
    public class LanguageLookupModel : ILanguageCache
    {

        public LanguageLookupModel(){ }
        public LanguageLookupModel(Language model) : this()
        {
            CreateFrom(model);
        }
        public LanguageLookupModel(DataRow datarow) : this()
        {
            CreateFrom(datarow);
        }

        public string Code { get; set; }
        public bool IsISO { get; set; }

        public string Text { get; set; }

        public void CreateFrom(Language model)
        {
            IsISO = model.ISO;
            Code = model.Code;
            Text = model.Text;
        }

        public void CreateFrom(DataRow r)
        {
            // A missing ISO value reads as false. A numeric 1, as AddLanguageBySQL writes it,
            // gives true and 0 gives false. Code and text are trimmed, and DBNull becomes an empty
            // string.
            IsISO = (r["ISO"] != DBNull.Value ? Convert.ToBoolean(r["ISO"]) : false);
            Code = r["SPRAAKKOD"] == DBNull.Value ? string.Empty : r["SPRAAKKOD"].ToString().Trim();
            Text = r["BENAEMN"] == DBNull.Value ? string.Empty : r["BENAEMN"].ToString().Trim();
        }
    }
}
