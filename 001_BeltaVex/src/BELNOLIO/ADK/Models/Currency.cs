/*
 * Maps currency records from AdkTables.Currencies: a string code as the key, buy and sell rates as
 * doubles, a country string, and a registration date written with SetAsDate and read with
 * AsDateTime.
 */
using System;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Currencies and their rates, keyed by the currency code.
    /// </summary>
    public class Currency : AdkModel
    {
        public Currency() : base(AdkTables.Currencies)
        {
        }

        [Description("Valutakod")]
        public string Code
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        /// <summary>
        /// Buy and Sell are separate fields 1 and 2. This model does no conversion with them; it
        /// only stores and returns the numbers.
        /// </summary>
        [Description("Köpkurs")]
        public double Buy
        { // 1
            get { return AsDouble(1); }
            set { SetAsDouble(1, value); }
        }

        [Description("Säljkurs")]
        public double Sell
        { // 2
            get { return AsDouble(2); }
            set { SetAsDouble(2, value); }
        }

        [Description("Land")]
        public string Country
        { // 3
            get { return AsString(3); }
            set { SetAsString(3, value); }
        }

        [Description("Registreringsdatum")]
        public DateTime DateOfRegistration
        { // 4
            get { return AsDateTime(4); }
            set { SetAsDate(4, value); }
        }
    }
}
