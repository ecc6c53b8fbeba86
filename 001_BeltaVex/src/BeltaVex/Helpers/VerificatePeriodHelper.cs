using System.Collections.Generic;
using System.Data;
using System;
using System.Linq;
using System.Data.OleDb;
using BeltaVex.Extensions;
using BELNOLIO.Adk;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cache används till att hämta transaktioner i huvudbok för en viss period.<br/>
    /// Eventuellt till att summera. En profitcenter <b>behöver inte ens finnas</b> med i t3000<br/>
    /// </summary>
    public class VerificatePeriodHelper
    {
        public VerificatePeriodHelper() { }

        /// <summary>
        /// Efter att denna klass skapats så behöver en registrering göras i verifikationshjälpen innan transaktionerna går att hämta.
        /// </summary>
        public VerificateTransaction[] Transactions { get; private set; }

        /// <summary>
        /// Registrera en period. Alla transaktioner kommer in i cachen.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public void Init(DateTime start, DateTime end)
        {
            // Replaces the whole cache; GetSum reads this array, so it throws until Init has run.
            this.Transactions = GetTransactionsForPeriod(start, end);
        }

        /// <summary>
        /// Hämta summerade registringar för period, konto, profitcenter
        /// </summary>
        /// <param name="account">konto</param>
        /// <param name="profitcentre">profitcenter, eller null för alla</param>
        /// <returns></returns>
        public double GetSum(string account, string profitcentre = null, string project = null)
        {
            // Unlike VerificateHelper.GetSumToDate there is no starting balance and no division by
            // 100; the raw row amounts are returned.
            profitcentre = profitcentre?.ToUpper();
            project = project?.ToUpper();

            // Account must match exactly; it is fully trimmed on load, so callers pass codes
            // without padding.
            return Transactions
                .Where(w => w.Account == account && (profitcentre == null || profitcentre == (w.ProfitCentre ?? string.Empty).ToUpper()) && (project == null || project == (w.Project ?? string.Empty).ToUpper()))
                .Sum(q => q.Amount);
        }

        /// <summary>
        /// Alla verifikationsrader för angiva perioden
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public VerificateTransaction[] GetTransactionsForPeriod(DateTime start, DateTime end)
        {
            var transactions = new List<VerificateTransaction>();

            //Men måste också anges i minst ett bokföringsår som måste finnas registrerat
            var years = AdkHelper.GetBookingYearsForPeriod(start, end);
            // First throws if the period maps to no booking year; with more than one year the
            // period must be split by the caller.
            var yearstr = years.First();
            //Kasta ett fel annars (man måste göra det i flera omgångar per period då)
            if (years.Count() > 1) throw new Exception("Perioden sträcker sig över två bokföringsår, vilket inte är tillåtet");

            using (var bookingyear = new BELNOLIO.Adk.Models.BookingYear())
                bookingyear.GetAll().Where(w => w.Id == yearstr).Single();

            // Unlike the to-date query there is no definitiv filter, so preliminary rows are
            // included; dates are inclusive on both ends.
            var query = "select * from verrad where aar_id = ? and struken = 0 and ( datum >= ? and datum <= ? )";

            var t = new DataTable();

           using (var db = AdkUtils.GetSQLHelper(true))
           using (var command = new OleDbCommand(query, db.Connection))
           {
               // Positional binding: the order must follow the ? marks, year, start, end.
               var parameters = new List<OleDbParameter>()
               {
                   new OleDbParameter("p1", yearstr),
                   new OleDbParameter("p2", start.Date),
                   new OleDbParameter("p3", end.Date)
               };

                if (parameters.Count > 0) command.Parameters.AddRange(parameters.ToArray());

                using (var adapter = new OleDbDataAdapter(command))
                {
                    t.TableName = "Verifikationsrader";
                    adapter.Fill(t);
                }
            }

            if (t.Rows.Count == 0) return transactions.ToArray();

            for (var i = 0; i < t.Rows.Count; i++)
            {
                var dr = t.Rows[i];
                var item = new VerificateTransaction();

                item.YearId = (dr["aar_id"] == DBNull.Value ? string.Empty : dr["aar_id"].ToString()).Trim();
                item.Account = (dr["konto"] == DBNull.Value ? string.Empty : dr["konto"].ToString()).Trim();
                item.Amount = dr["belopp"] == DBNull.Value ? 0 : System.Convert.ToDouble(dr["belopp"]);
                item.ProfitCentre = (dr["resenh"] == DBNull.Value ? string.Empty : dr["resenh"].ToString()).Trim();
                item.Project = (dr["projekt"] == DBNull.Value ? string.Empty : dr["projekt"].ToString()).Trim();
                item.TransDate = dr["datum"] == DBNull.Value ? AdkHelper.MinValidTimeStamp : System.Convert.ToDateTime(dr["datum"]);


                transactions.Add(item);
            }

            return transactions.ToArray();

        }
    }

    #region Verifikatrad

    /// <summary>
    /// Vissa av kolumnerna i verifikationsrad-tabellen hämtas inte ut eftersom de inte borde vara 
    /// intressanta att visa upp i sammanställningar.
    /// </summary>
    public class VerificateTransaction
    {
        /// <summary>
        /// Bokföringsår
        /// </summary>
        public string YearId { get; internal set; }

        /// <summary>
        /// Konto
        /// </summary>
        public string Account { get; internal set; }

        /// <summary>
        /// Belopp
        /// </summary>
        public double Amount { get; internal set; }

        /// <summary>
        /// Profitcenter
        /// </summary>
        public string ProfitCentre { get; internal set; }

        /// <summary>
        /// Transaktionsdatum
        /// </summary>
        public DateTime TransDate { get; internal set; }

        /// <summary>
        /// Verifikationsserie
        /// </summary>
        public string VerSeries { get; internal set; }

        /// <summary>
        /// Projekt
        /// </summary>
        public string Project { get; internal set; }
    }
    #endregion
}
