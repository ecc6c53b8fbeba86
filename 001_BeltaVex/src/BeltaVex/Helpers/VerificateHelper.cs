using AdkNet4Wrapper;
using static AdkNet4Wrapper.Api;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using log4net;
using BeltaVex.Extensions;
using System.Data;
using BELNOLIO.Adk;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cache används till att hämta transaktioner i huvudbok för ett insta konto för alla alternativt en viss profitcenter.<br/>
    /// Sökningarna är ganska snabba och om profitcenter anges begränsas resultaten mer. En profitcenter <b>behöver därmed inte ens finnas</b> med i t3000<br/>
    /// <b>För att öka prestandan när det finns många kontons del i balansen så rekommenderas GetSumToDate används istället för GetTransToDate och group by</b>
    /// </summary>
    public class VerificateHelper
    {
        static ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public VerificateHelper() { }

        /// <summary>
        /// Bokföringsårets verifikationsrader upp till och med detta datum.
        /// </summary>
        public VerificateTransaction[] Transactions { get; private set; }

        /// <summary>
        /// Cache med startvärde och aktiv status mha konto.
        /// </summary>
        internal Dictionary<string, AccountBalance> AccountPlan { get; private set; }

        /// <summary>
        /// Run once to initialize the transaction list to be cached.
        /// Transactions up to and including a certain date (used when looking at balance or making balance reports)
        /// </summary>
        /// <param name="endDate"></param>
        public void Init(DateTime endDate)
        {
            // Transactions are read first; the account plan then acts as a filter, so rows on
            // accounts not active for the booking year of endDate are dropped from the cache.
            var transactions = this.GetTransactionsToDate(endDate);
            var accounts = AccountHelper<AccountBalance>.GetActiveForYear(endDate);

            // ToDictionary throws on a duplicate account number, so the plan must hold each
            // AccountNo once for the year.
            this.AccountPlan = accounts.ToDictionary(w => w.AccountNo);
            // Exact string match: Account keeps leading spaces (only TrimEnd is applied), so the
            // key and the row code must have the same padding.
            Transactions = transactions.Where(w => this.AccountPlan.ContainsKey(w.Account)).ToArray();

            logger.DebugFormat("T={0}, AP = {1}", Transactions.Count(), AccountPlan.Count());
        }

        /// <summary>
        /// Summerar från och med starten av bokföringsåret och fram till och med datump
        /// </summary>
        /// <param name="account"></param>
        /// <param name="profitcentre"></param>
        /// <param name="project"></param>
        /// <returns></returns>
        public double GetSumToDate(string account, string profitcentre = null, string project = null)
        {
            // Only the arguments are upper-cased here; stored values are upper-cased per row in
            // the filter below, so matching ignores case.
            profitcentre = profitcentre?.ToUpper();
            project = project?.ToUpper();

            // Must be called after Init; AccountPlan and Transactions stay null until then.
            var sum = 0d;
            //Starting balance if no profit centre or project are specified
            if (this.AccountPlan.ContainsKey(account) && string.IsNullOrWhiteSpace(profitcentre) && string.IsNullOrWhiteSpace(project))
            {
                //StartingBalance is only registred for accounts that has not been closed and booked into 
                //the balancesheet the next year. For year that has been closed these accounts are booked into a 
                //eg. entry at the start of the year by T3000 to make them start their new yearly cycle at zero.
                sum = AccountPlan[account].StartingBalance;
            }
            //Untill the endDate and only for the account
            var sum2 = this.Transactions.Where(w => w.Account == account)
                //Maybe a specific profitcentre an project is necessary to sum?
                .Where(w => (profitcentre == null || (profitcentre == (w.ProfitCentre ?? string.Empty).ToUpper())) && (project == null || (project == (w.Project ?? string.Empty).ToUpper())))
                .Sum(q => q.Amount) / 100;

            // An account not in the plan gets no starting balance; it also has no cached rows, so
            // the result is 0.
            return sum + sum2;
        }

        /// <summary>
        /// Verifikationsraderna i datumets bokföringsår fram till och med angivet datum
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public VerificateTransaction[] GetTransactionsToDate(DateTime date)
        {
            var transactions = new List<VerificateTransaction>();

            //Men måste också anges i minst ett bokföringsår som måste finnas registrerat
            var yearstr = AdkHelper.GetBookingYear(date);
            using (var bookingyear = new BELNOLIO.Adk.Models.BookingYear())
                bookingyear.GetAll().Where(w => w.Id == yearstr).Single();

            // Only the date's booking year is read: earlier years are in the accounts' starting
            // balance already.
            var query = "select * from verrad where aar_id = ? and definitiv=1 and struken = 0 and ( datum <= ? )";

            var t = new DataTable();
            using (var db = AdkUtils.GetSQLHelper(true))
            using (var command = new OleDbCommand(query, db.Connection))
            {
                var parameters = new List<OleDbParameter>();
                // OleDb parameters are bound by position, so the name is not used; the order must
                // follow the ? marks, year, date.
                parameters.Add(new OleDbParameter("p1", yearstr));
                parameters.Add(new OleDbParameter("p3", date));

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

                // A missing amount counts as 0 and a missing date becomes MinValidTimeStamp, so
                // such rows still count in sums.
                item.Amount = dr["belopp"] == DBNull.Value ? 0 : System.Convert.ToDouble(dr["belopp"]);
                item.ProfitCentre = (dr["RESENH"] == DBNull.Value ? "" : dr["RESENH"].ToString()).Trim();
                item.TransDate = dr["DATUM"] == DBNull.Value ? AdkHelper.MinValidTimeStamp : System.Convert.ToDateTime(dr["DATUM"]);
                item.VerSeries = dr["VER_SERIE"].ToString().Trim();
                item.YearId = dr["AAR_ID"].ToString().Trim();
                // Only trailing spaces are trimmed from the account, unlike the other columns,
                // because it has to match AccountNo from the account plan.
                item.Account = dr["KONTO"].ToString().TrimEnd();
                item.Project = (dr["PROJEKT"] == DBNull.Value ? "" : dr["PROJEKT"].ToString()).Trim();

                transactions.Add(item);
            }

            return transactions.ToArray();
        }
    }
}
