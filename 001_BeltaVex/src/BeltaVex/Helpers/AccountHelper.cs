using AdkNet4Wrapper;
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using BELNOLIO.Adk;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Helper för att hämta konton.
    /// </summary>
    public class AccountHelper<T>
    {
        /// <summary>
        /// Hämtaktiva konton
        /// </summary>
        /// <returns></returns>
        public static List<T> GetActive()
        {            
            var list = new List<T>();
            //Alla konton måste kollas eftersom vi ska ta de aktiva kontona för perioden (om kontot stängs under våren)                    
            using (var item = new Account())
            {                
                // The Z sort order is also used by GetActiveForYear; both differ from A used in
                // GetAll and Get.
                item.AdkSortOrder = ADK_SORT_ORDER.Z_ACCOUNT_CODE_ASC;
                
                var found = item.AdkNavFirst();
                while (found)
                {
                    // T needs a public parameterless constructor and must implement
                    // IAccountCacheModel, or the as-cast gives null and CreateFrom throws.
                    var c = (T)Activator.CreateInstance(typeof(T));
                    (c as IAccountCacheModel).CreateFrom(item);
                    list.Add(c);
                    // The cursor object is reused; each model copies its fields from it before the
                    // next step.
                    found = item.AdkNavNext(true);
                }
            }      

            return list;
        }



        /// <summary>
        /// Hämta alla konton
        /// </summary>
        /// <returns></returns>
        public static List<T> GetAll()
        {
            var list = new List<T>();

            using (var item = new Account())
            {
                item.AdkSortOrder = ADK_SORT_ORDER.A_ACCOUNT_CODE_ASC;
                
                var found = item.AdkNavFirst();
                while (found)
                {
                    var c = (T)Activator.CreateInstance(typeof(T));
                    (c as IAccountCacheModel).CreateFrom(item);
                    list.Add(c);
                    found = item.AdkNavNext(true);
                }
            }

            return list;
        }

        /// <summary>
        /// Hämta lista med aktiva konton, bokförda under angivet år
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> GetActiveForYear(DateTime dt)
        {
            var year = AdkHelper.GetBookingYear(dt);

            var list = new List<T>();
            //Alla konton måste kollas eftersom vi ska ta de aktiva kontona för perioden (om kontot stängs under våren)                    
            using (var item = new Account())
            {
                item.AdkSortOrder = ADK_SORT_ORDER.Z_ACCOUNT_CODE_ASC;
                // Field 0 is set to the booking year before navigating, so the walk starts from
                // that year's accounts.
                item.SetAsString(0, year);
                var found = item.AdkNavFirst();
                while (found)
                {
                    var c = (T)Activator.CreateInstance(typeof(T));
                    (c as IAccountCacheModel).CreateFrom(item);
                    list.Add(c);
                    found = item.AdkNavNext(true);
                }
            }

            return list;
        }

        public static T Get(string Account)
        {
            using (var a = new Account())
            {
                a.AdkSortOrder = ADK_SORT_ORDER.A_ACCOUNT_CODE_ASC;
                // Returns default(T), null for classes, when the code is not found.
                if (!a.MatchOnKeyField(Account))
                {
                    return default(T);
                }
                var model = (T)Activator.CreateInstance(typeof(T));
                (model as IAccountCacheModel).CreateFrom(a);
                return model;
            }
            
        }

        /// <summary>
        /// Hämta transaktioner från T3000-filerna direkt med ODBC.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static DataTable GetAllBySQLAsTable(string query)
        {
            // The query text is run as is, without parameters; callers build it.
            using (var helper = AdkUtils.GetSQLHelper(true))
            {
                using (var command = new OleDbCommand(query, helper.Connection))
                {
                    var t = new DataTable();
                    using (var adapter = new OleDbDataAdapter(command))
                    {
                        adapter.Fill(t);
                        // The table is returned after the connection is disposed; it is already
                        // filled and holds no link to it.
                        return t;
                    }
                }
            }
        }

        /// <summary>
        /// Hämta transaktioner angivet SQL
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static List<T> GetBySQL(string query)
        {
            var list = new List<T>();
            // Disposing the table only frees it after the rows have been copied into models.
            using (var t = GetAllBySQLAsTable(query))
            {
                for (var i = 0; i < t.Rows.Count; i++)
                {
                    var dr = t.Rows[i];
                    var c = (T)Activator.CreateInstance(typeof(T));
                    (c as IAccountCacheModel).CreateFrom(dr);
                    list.Add(c);
                }
            }
            return list;
        }

    }
}
