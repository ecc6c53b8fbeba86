/*
 * Cache model for a profit centre holding year, code and name text. It is filled from the ADK
 * model or from a row with the AAR_ID, RESENH and NAMN columns.
 */
using BELNOLIO.Adk.Attributes;
using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    public class ProfitCentreLM : IProfitCentreModel
    {
        /// <summary>
        /// A null model sets all three properties to empty strings, so none is left null.
        /// </summary>
        public void CreateFrom(ProfitCentre model)
        {
            if (model == null)
            {
                Code = string.Empty;
                Text = string.Empty;
                Year = string.Empty;
                return;
            }

            Code = model.Code;
            Text = model.Name;
            Year = model.Year;
        }

        /// <summary>
        /// DBNull gives an empty string. Only trailing spaces are removed, so "  100  " becomes "
        /// 100".
        /// </summary>
        public void CreateFrom(DataRow r)
        {
            this.Year = r["AAR_ID"] == System.DBNull.Value ? string.Empty : System.Convert.ToString(r["AAR_ID"]).TrimEnd();
            this.Code = r["RESENH"] == System.DBNull.Value ? string.Empty : System.Convert.ToString(r["RESENH"]).TrimEnd();
            this.Text = r["NAMN"] == System.DBNull.Value ? string.Empty : System.Convert.ToString(r["NAMN"]).TrimEnd();
        }

        [ConnectedField(typeof(ProfitCentre), "Year")]
        public string Year { get; set; }

        [ConnectedField(typeof(ProfitCentre), "Code")]
        public string Code { get; set; }

        /// <summary>
        /// Text is paired with the model's Name field, matching the assignment in
        /// CreateFrom(ProfitCentre).
        /// </summary>
        [ConnectedField(typeof(ProfitCentre), "Name")]
        public string Text { get; set; }
    }
}
