/*
 * Loads suppliers into generic models in three ways: looked up by code, walked in ascending code
 * order with inactive ones left out, or read from the lev table through SQL. T is built with
 * Activator and cast to ISupplierCacheModel, so it needs a parameterless constructor and must
 * implement that interface.
 */
using AdkNet4Wrapper;
using static AdkNet4Wrapper.Api;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using BELNOLIO.Adk;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Helper för att hämta leverantörer.
    /// </summary>
    public class SupplierHelper<T> 
    {
        /// <summary>
        /// Hämta angivna leverantörer
        /// </summary>
        /// <param name="suppliers"></param>
        /// <returns></returns>
        public static List<T> Get(string[] suppliers)
        {
            var list = new List<T>();

            using (var item = new BELNOLIO.Adk.Models.Supplier())
            {
                item.AdkSortOrder = ADK_SORT_ORDER.A_SUPPLIER_CODE_ASC;
                // Codes without a match are skipped, so the list may be shorter than the input. It
                // keeps the input order and repeats duplicate codes.
                foreach (var ss in suppliers)
                {
                    if (item.MatchOnKeyField(ss))
                    {
                        var c = (T)Activator.CreateInstance(typeof(T));
                        (c as ISupplierCacheModel).CreateFrom(item);
                        list.Add(c);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Hämta angiven leverantör
        /// </summary>
        /// <param name="supplier"></param>
        /// <returns></returns>
        public static T Get(string supplier)
        {
            using (var item = new BELNOLIO.Adk.Models.Supplier())
            {
                item.AdkSortOrder = ADK_SORT_ORDER.A_SUPPLIER_CODE_ASC;
                
                // Without a match the method falls through to default(T), which is null for a
                // reference type, so callers must check the result.
                if(item.MatchOnKeyField(supplier))
                {
                    var c = (T)Activator.CreateInstance(typeof(T));
                    (c as ISupplierCacheModel).CreateFrom(item);
                    return c;
                }
            }

            return default(T);
        }


        /// <summary>
        /// Hämta alla leverantörer
        /// </summary>
        /// <returns></returns>
        public static List<T> GetAll()
        {
            var list = new List<T>();

            using (var item = new BELNOLIO.Adk.Models.Supplier())
            {
                item.AdkSortOrder = ADK_SORT_ORDER.A_SUPPLIER_CODE_ASC;

                var found = item.AdkNavFirst();
                while (found)
                {
                    // Inactive suppliers are stepped over, but the cursor must still advance
                    // before continue, or the loop would never end.
                    if (item.InActive)
                    {
                        found = item.AdkNavNext(true);
                        continue;
                    }
                    var c = (T)Activator.CreateInstance(typeof(T));
                    (c as ISupplierCacheModel).CreateFrom(item);
                    list.Add(c);
                    found = item.AdkNavNext(true);
                }
                // Returning inside the using still disposes the Supplier before the list reaches
                // the caller.
                return list;
            }
        }

        /// <summary>
        /// Hämta alla leverantörer
        /// </summary>
        /// <returns></returns>
        public static List<T> GetAllFromSQL()
        {
            // The default query reads every column of lev, so all of them are available to
            // CreateFrom(DataRow).
            return GetAllFromSQL("select * from lev");
        }

        public static List<T> GetAllFromSQL(string str)
        {
            var list = new List<T>();
            
            using (var db = AdkUtils.GetSQLHelper(true))
            {
                // Each row becomes one model in table order, and an empty table gives an empty
                // list.
                var items = db.GetAsTable(str);
                for (var i = 0; i < items.Rows.Count; i++)
                {
                    var c = (T)Activator.CreateInstance(typeof(T));
                    (c as ISupplierCacheModel).CreateFrom(items.Rows[i]);
                    list.Add(c);
                }
            }
            return list;
        }
    }
}
