/*
 * Loads inventory records into lists of T through the Inventory ADK model, either for given
 * article numbers or for all records. T needs a public parameterless constructor and must
 * implement IInventoryCache.
 */
using BELNOLIO.Adk.Models;
using System;
using System.Collections.Generic;

namespace BeltaVex.Helpers
{
    public class InventoryCacheHelper<T>
    {
        public static List<T> Get(string[] articleNumbers)
        {
            List<T> data = new List<T>();
            using (Inventory inv = new Inventory())
            {
                foreach (var curno in articleNumbers)
                {
                    // Only the matched record is taken per number, so unmatched numbers add
                    // nothing and a number repeated in the input gives a repeated element.
                    bool m = inv.MatchOnKeyField(curno);
                    if (m)
                    {
                        T obj = (T)Activator.CreateInstance(typeof(T));
                        (obj as IInventoryCache).CreateFrom(inv);
                        data.Add(obj);
                    }
                }
            }
            return data;
        }


        public static List<T> Get()
        {
            List<T> data = new List<T>();
            using (Inventory inv = new Inventory())
            {
                // Reads from the first record to the last; none gives an empty list.
                bool m = inv.AdkNavFirst();
                while (m)
                {
                    T obj = (T)Activator.CreateInstance(typeof(T));
                    (obj as IInventoryCache).CreateFrom(inv);
                    data.Add(obj);
                    m = inv.AdkNavNext(true);
                }
            }
            return data;
        }
    }
}
