/*
 * Reads all countries by walking the ADK model as a cursor and copying each record's code, ISO
 * code and name, then can index the copies by upper-cased code or by upper-cased ISO code.
 */
using BELNOLIO.Adk.Models;
using System.Collections.Generic;

using System.Linq;

namespace BeltaVex.Extensions
{
    public static class CountryHelperExtension
    {
        public static List<CountryLM> GetAll(this Country model)
        {
            List<CountryLM> ret = new List<CountryLM>();

            var et = model.AdkNavFirst();
            while (et)
            {
                // Built before AdkNavNext moves the shared model, so the copy holds the current
                // record.
                CountryLM newItem = new CountryLM(model);
                et = model.AdkNavNext(true);
                ret.Add(newItem);
            }

            return ret;
        }
        /// <summary>
        /// Blank codes are dropped and case-only duplicates keep the first record read, so "se" and
        /// "SE" give one key "SE".
        /// </summary>
        public static Dictionary<string, CountryLM> ToDictCode(this Country model)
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

        /// <summary>
        /// Same rule keyed on ISO; a country with a code but no ISO appears only in the code
        /// dictionary.
        /// </summary>
        public static Dictionary<string, CountryLM> ToDictISO(this Country model)
        {
            return
                model
                .GetAll()
                .Where(w => !string.IsNullOrEmpty(w.ISO))
                .GroupBy(w => (w.ISO ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.ISO ?? string.Empty).ToUpper())
            ;
        }
    }

    public class CountryLM
    {
        public CountryLM(Country model)
        {
            ISO = model.ISO;
            Code = model.Code;
            Text = model.Name;
        }


        public string Code { get; set; }
        /// <summary>
        /// The constructor never sets this, so it stays 0.
        /// </summary>
        public decimal Decimals { get; set; }
        public string ISO { get; set; }
        public string Text { get; set; }


    }
}
