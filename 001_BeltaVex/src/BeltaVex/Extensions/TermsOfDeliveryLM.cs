/*
 * Holds a delivery term's code and text, filled either from the ADK model or from a DataRow.
 */
using BELNOLIO.Adk.Models;
using BeltaVex.Helpers;
using System;
using System.Data;

namespace BeltaVex.Extensions
{
    /// <summary>
    /// Modellklass för leveransvillkor utgående från ADK modellklass
    /// </summary>
    public class TermsOfDeliveryLM : ITermsOfDeliveryCacheModel
    {
        public TermsOfDeliveryLM(TermsOfDelivery model)
        {
            CreateFrom(model);
        }

        /// <summary>
        /// Starts with empty strings, the same state that CreateFrom gives for a null model.
        /// </summary>
        public TermsOfDeliveryLM()
        {
            Code = string.Empty;
            Text = string.Empty;
        }

        /// <summary>
        /// Leveransvillkor
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Beskrivning av leveransvillkor
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Copies the values as given, without trimming; a null model leaves both properties empty
        /// instead of null.
        /// </summary>
        public void CreateFrom(TermsOfDelivery model)
        {
            if (model == null)
            {
                Code = string.Empty;
                Text = string.Empty;
                return;
            }

            Code = model.Code;
            Text = model.Text;
        }

        /// <summary>
        /// Reads column 0 as Code and column 1 as Text. DBNull becomes an empty string and trailing
        /// spaces are trimmed, so "AB   " becomes "AB".
        /// </summary>
        public void CreateFrom(DataRow model)
        {
            Code = model[0] == DBNull.Value ? string.Empty : Convert.ToString(model[0]).TrimEnd();
            Text = model[1] == DBNull.Value ? string.Empty : Convert.ToString(model[1]).TrimEnd();
        }
    }
}
