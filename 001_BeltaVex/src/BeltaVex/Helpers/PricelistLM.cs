/*
 * Holds one price list's code, currency, language, VAT flag, text and note; the setters are
 * private, so only CreateFrom(PriceList) fills them.
 */
using BELNOLIO.Adk.Models;
using System;
using System.Data;

namespace BeltaVex.Helpers
{
    public class PricelistLM : IPriceListCacheModel
    {
        public string Code { get; private set; }
        public string CurrencyCode { get; private set; }
        public string LanguageCode { get; private set; }
        public bool IncludingVAT { get; private set; }

        public string Text { get; private set; }

        public string Note { get; private set; }

        public void CreateFrom(PriceList a)
        {
            Code = a.Code;
            CurrencyCode = a.Currency;
            LanguageCode = a.LanguageCode;
            IncludingVAT = a.IncludingVat;
            Text = a.Text;
            Note = a.Note;
        }

        /// <summary>
        /// Rows are not supported and this throws NotSupportedException, so
        /// PricelistHelper.GetFromPriceListSQL with this T throws on its first row.
        /// </summary>
        public void CreateFrom(DataRow dr)
        {
            throw new NotSupportedException();
        }
    }
}
