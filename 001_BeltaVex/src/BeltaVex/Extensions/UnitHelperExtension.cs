/*
 * Reads all unit records through the ADK cursor into UnitLookupModel copies and offers lookups
 * keyed by uppercased code or by uppercased ISO code. Each dictionary method calls GetAll, so each
 * one walks the whole table again.
 */
using BELNOLIO.Adk.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Extensions
{
    public static class UnitHelperExtension
    {
        public static List<UnitLookupModel> GetAll(this Unit model)
        {
            var list = new List<UnitLookupModel>();

            var isActive = model.AdkNavFirst();

            // The current row is copied before AdkNavNext moves on; an empty table gives an empty
            // list.
            while (isActive)
            {
                var record = new UnitLookupModel(model);

                isActive = model.AdkNavNext(true);

                list.Add(record);
            }

            return list;
        }

        public static Dictionary<string, UnitLookupModel> ToDictCode(this Unit model)
        {
            // Blank codes are skipped, and codes equal apart from case keep the first record,
            // which avoids a duplicate-key exception.
            return
                GetAll(model)
                .Where(w => !string.IsNullOrEmpty(w.Code))
                .GroupBy(w => (w.Code ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.Code ?? string.Empty).ToUpper(), d => d);
        }

        public static Dictionary<string, UnitLookupModel> ToDictISO(this Unit model)
        {
            // Units without an ISO value are left out, so this dictionary can hold fewer entries
            // than ToDictCode.
            return
                GetAll(model)
                .Where(w => !string.IsNullOrEmpty(w.ISO))
                .GroupBy(w => (w.ISO ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.ISO ?? string.Empty).ToUpper(), d => d);
        }
    }

    /// <summary>
    /// Modellklass för enheter utgående från ADK modellklass
    /// </summary>
    public class UnitLookupModel
    {
        public UnitLookupModel(Unit model)
        {
            ISO = model.ISO;
            // Convert.ToInt32 turns the ADK decimals value into an int and throws
            // OverflowException for a value outside the Int32 range.
            Decimals = Convert.ToInt32(model.Decimals);
            Code = model.Code;
            Text = model.Text;
        }

        /// <summary>
        /// Enhetskod
        /// </summary>
        public string Code { get; set; }

        public int Decimals { get; set; }

        /// <summary>
        /// ISO kod
        /// </summary>
        public string ISO { get; set; }

        /// <summary>
        /// Beskrivning av enhet
        /// </summary>
        public string Text { get; set; }
    }
}
