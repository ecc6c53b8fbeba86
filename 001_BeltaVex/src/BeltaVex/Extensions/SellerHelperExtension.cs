/*
 * Reads every seller record by walking the ADK model as a cursor, copying code, name and the
 * seller and reference flags, then filters or indexes the copies.
 */
using BELNOLIO.Adk.Models;
using System.Collections.Generic;
using System.Linq;

namespace BeltaVex.Extensions
{
    public static class SellerHelperExtension
    {
        public static List<SellerLM> GetAll(this Seller model)
        {
            List<SellerLM> ret = new List<SellerLM>();

            var et = model.AdkNavFirst();
            while (et)
            {
                // Built before AdkNavNext moves the shared model, so the copy holds the current
                // record.
                var newItem = new SellerLM(model);
                et = model.AdkNavNext(true);
                ret.Add(newItem); }
            return ret;
        }

        /// <summary>
        /// Each call rereads the whole table; a record with both flags set is returned here and by
        /// GetAllRefs.
        /// </summary>
        public static List<SellerLM> GetAllSellers(this Seller model)
        {
            return GetAll(model).Where(w => w.IsSeller).ToList();
        }

        public static List<SellerLM> GetAllRefs(this Seller model)
        {
            return GetAll(model).Where(w => w.IsReference).ToList();
        }

        /// <summary>
        /// Blank codes are dropped and case-only duplicates keep the first record, so keys and
        /// lookups are upper-case.
        /// </summary>
        public static Dictionary<string, SellerLM> ToDictCode(this Seller model)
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

    public class SellerLM
    {
        public SellerLM(Seller model)
        {
            Code = model.Code;
            Name = model.Name;
            IsSeller = model.IsSeller;
            IsReference = model.IsReference;
        }

        public string Code { get; set; }
        /// <summary>
        /// Only the constructor sets this and the two flags below; Code stays writable.
        /// </summary>
        public string Name { get; private set; }
        public bool IsSeller { get; private set; }
        public bool IsReference { get; private set; }
    }
}
