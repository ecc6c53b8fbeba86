/*
 * Loads projects into generic lookup models, either by walking a Project model the caller supplies
 * or from a SQL query over PROJ. ProjectLookupModel fills Code, Text and Active from either
 * source. Both paths create T with Activator, so T needs a parameterless constructor and must
 * implement IProjectCacheModel.
 */
using BELNOLIO.Adk.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using BELNOLIO.Adk;

namespace BeltaVex.Helpers
{
    public class ProjectHelper<T>
    {
        public static List<T> GetAll(Project model)
        {
            var list = new List<T>();
            // The caller's model is navigated from its first record, and each pass copies whatever
            // record it currently holds. The model is left positioned by this loop and is not
            // disposed here.
            for (var o = model.AdkNavFirst(); o; o = model.AdkNavNext(true))
            {
                var c = (T)Activator.CreateInstance(typeof(T));
                (c as IProjectCacheModel).CreateFrom(model);
                list.Add(c);
            }
            return list;
        }


        /// <summary>
        /// Hämta lista med projekt med SQL
        /// </summary>
        /// <returns></returns>
        public static List<T> GetBySQL()
        {
            // These three columns are exactly the ones CreateFrom(DataRow) reads.
            var query = "select AVSLUTATX, PROJEKT, NAMN from PROJ ";
            return GetBySQL(query);
        }

        /// <summary>
        /// Hämta lista med projekt med SQL
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static List<T> GetBySQL(string query)
        {
            var list = new List<T>();
            using (var t = GetAllBySQLAsTable(query))
            {
                for (var i = 0; i < t.Rows.Count; i++)
                {
                    var dr = t.Rows[i];
                    var c = (T)Activator.CreateInstance(typeof(T));
                    (c as IProjectCacheModel).CreateFrom(dr);
                    list.Add(c);
                }
            }
            return list;
        }

        public static DataTable GetAllBySQLAsTable(string query)
        {
            using (var helper = AdkUtils.GetSQLHelper(true))
            {
                using (var command = new OleDbCommand(query, helper.Connection))
                {
                    var t = new DataTable();
                    using (var adapter = new OleDbDataAdapter(command))
                    {
                        adapter.Fill(t);
                        return t;
                    }
                }
            }
        }
    }

    public class ProjectLookupModel : IProjectCacheModel
    {
        public void CreateFrom(Project model)
        {
            // A null model gives an empty code and text and an inactive project rather than an
            // exception.
            if (model == null)
            {
                this.Code = string.Empty;
                this.Text = string.Empty;
                this.Active = false;
                return;
            }

            this.Code = model.Code;
            this.Text = model.Name;
            this.Active = !model.Closed;                        
        }

        public void CreateFrom(DataRow r)
        {
            // AVSLUTATX acts as a closed flag, so Active is its negation: true gives inactive,
            // while a missing value counts as active. Code and name lose their trailing padding.
            this.Active = r["AVSLUTATX"] == DBNull.Value ? true : !System.Convert.ToBoolean(r["AVSLUTATX"]);
            this.Code = r["PROJEKT"] == DBNull.Value ? string.Empty : System.Convert.ToString(r["Projekt"]).TrimEnd();
            this.Text = r["NAMN"] == DBNull.Value ? string.Empty : System.Convert.ToString(r["NAMN"]).TrimEnd();            
        }

        public bool Active { get; set; }

        public string Code { get; set; }

        public string Text { get; set; }
    }
}
