/*
 * Holds one account's number, year, name, active flag and starting balance. It is filled by one of
 * three CreateFrom overloads: from a navigated Account record, from a query row, or from a code
 * and year pair.
 */
using BELNOLIO.Adk.Models;
using BeltaVex.Helpers;
using System;
using System.Data;

namespace BeltaVex.Helpers
{
    public class AccountBalance : IAccountCacheModel
    {
        public double StartingBalance { get; private set; }

        public bool Active { get; private set; }

        public string YearId { get; private set; }

        public string AccountNo { get; private set; }

        public string Name { get; set; }

        public void CreateFrom(BELNOLIO.Adk.Models.Account a)
        {
            this.StartingBalance = a.Balance;
            this.Active = a.Active;
            this.AccountNo = a.AccountCode;
            this.Name = a.AccountName;
        }

        public void CreateFrom(DataRow item)
        {
            // DBNull becomes an empty string and trailing padding is trimmed. KONTO is also
            // upper-cased, so "ab12  " becomes "AB12". This overload leaves StartingBalance at 0
            // and Active false.
            this.YearId = (item["AAR_ID"] == DBNull.Value ? string.Empty : item["AAR_ID"].ToString()).TrimEnd();
            this.AccountNo = (item["KONTO"] == DBNull.Value ? string.Empty : item["KONTO"].ToString()).TrimEnd().ToUpper();            
        }

        public void CreateFrom(string accountCode, string yearId)
        {
            this.AccountNo = accountCode;
            this.YearId = yearId;
        }


    }
}
