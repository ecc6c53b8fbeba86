/*
 * Reads all booking years by walking the ADK model as a cursor, copying each record's Id and start
 * and end dates, and can index the copies by upper-cased Id.
 */
using BELNOLIO.Adk.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Extensions
{
    public static class BookingYearExtension
    {
        public static List<BookingYearLM> GetAll(this BookingYear model)
        {
            List<BookingYearLM> ret = new List<BookingYearLM>();

            var et = model.AdkNavFirst();
            while (et)
            {
                // Copied before AdkNavNext moves the shared model on, so each item holds its own
                // record.
                BookingYearLM newItem = new BookingYearLM(model);
                et = model.AdkNavNext(true);
                ret.Add(newItem);
            }

            return ret;
        }

        /// <summary>
        /// Blank Ids are dropped; Ids differing only in case share one upper-cased key, the first
        /// record in navigation order winning, so lookups need upper-cased Ids.
        /// </summary>
        public static Dictionary<string, BookingYearLM> ToDictCode(this BookingYear model)
        {
            return
                model
                .GetAll()
                .Where(w => !string.IsNullOrEmpty(w.Id))
                .GroupBy(w => (w.Id ?? string.Empty).ToUpper())
                .Select(y => y.First())
                .ToDictionary(d => (d.Id ?? string.Empty).ToUpper())
            ;
        }

    }

    public class BookingYearLM
    {
        public BookingYearLM(BookingYear model)
        {
            Id = model.Id;
            Start = model.Start;
            End = model.End;
        }

        public string Id { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}
