/*
 * Holds one manual delivery out row, filled either from the ADK ManualDeliveryOut model or from a
 * DataRow returned by the ARTRAD query in ManualDeliveryOutHelper.
 */
using System;
using System.Data;

namespace BeltaVex.Helpers
{
    public class ManualDeliveryOutLookupModel : IDeliveryOutHelper
    {
        public string Account { get; private set; }

        public string ArticleNo { get; set; }

        public long Number { get; set; }

        public double? Price { get; set; }

        public double? Qty { get; set; }

        public string Text { get; set; }

        public string Unit { get; private set; }

        /// <summary>
        /// A null model sets only Number to 0 and Text to empty. The other properties keep their
        /// current values, which are null on a new instance. Price is always set to null on this
        /// path.
        /// </summary>
        public void CreateFrom(BELNOLIO.Adk.Models.ManualDeliveryOut model)
        {
            if (model == null)
            {
                Number = 0;
                Text = string.Empty;
                return;
            }

            this.Account = model.Account;
            this.ArticleNo = model.Article_number;
            this.Number = model.Document_number;
            this.Price = null;
            this.Qty = model.Quantity;
            this.Text = model.Text;
            this.Unit = model.Unit;
        }

        /// <summary>
        /// The row must contain KONTO, ARTNR, DOKNR, PRIS_ST_I, ANTAL1, TXT and ENHET. A DBNull
        /// text column becomes an empty string, DBNull DOKNR becomes 0, and DBNull price or
        /// quantity stays null. Text values are trimmed at both ends, so a TXT of " Pall " becomes
        /// "Pall".
        /// </summary>
        public void CreateFrom(DataRow r)
        {
            this.Account = r["KONTO"] == DBNull.Value ? string.Empty : r["KONTO"].ToString().Trim();
            this.ArticleNo = r["ARTNR"] == DBNull.Value ? string.Empty : r["ARTNR"].ToString().Trim();
            this.Number = r["DOKNR"] == DBNull.Value ? 0 : Convert.ToInt64(r["DOKNR"]);
            this.Price = r["PRIS_ST_I"] == DBNull.Value ? null : Convert.ToDouble(r["PRIS_ST_I"]);
            this.Qty = r["ANTAL1"] == DBNull.Value ? null : Convert.ToDouble(r["ANTAL1"]);
            this.Text = r["TXT"] == DBNull.Value ? string.Empty : r["TXT"].ToString().Trim();
            this.Unit = r["ENHET"] == DBNull.Value ? string.Empty : r["ENHET"].ToString().Trim();
        }
    }
}
