/*
 * Maps the price-list table, one row per price-list code with currency, VAT flag, language, note,
 * text and four rounding values, to typed properties. The constructor sets the sort order to the
 * name field.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Attributes;
using BELNOLIO.MRF.Adk;
using System;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    [AdminDBTableName("prisl")]
    public class PriceList : AdkModel
    {
        public PriceList() : base(AdkTables.PriceLists)
        {
            AdkSortOrder = ADK_SORT_ORDER.SORT_ORDER_BENAEMN;
        }

        /// <summary>
        /// Uses the same column name, prisl, as PriceItem.PriceList.
        /// </summary>
        [Description("Kod")]
        [AdminDBName("prisl")]
        public string Code
        {
            get { return AsString((int)ePricelist.prisl); }
            set { SetAsString((int)ePricelist.prisl, value); }
        }

        [Description("Valutakurs")]
        [AdminDBName("valutakod")]
        public string Currency
        {
            // Maps to the valutakod column and is handled as a string.
            get { return AsString((int)ePricelist.valutakod); }
            set { SetAsString((int)ePricelist.valutakod, value); }
        }

        [Description("Inklusive moms")]
        [AdminDBName("inklmoms")]
        public bool IncludingVat
        {
            get { return AsBoolean((int)ePricelist.inklmoms); }
            set { SetAsBoolean((int)ePricelist.inklmoms, value); }
        }

        [Description("Språkkod")]
        [AdminDBName("spraakkod")]
        public string LanguageCode
        {
            get { return AsString((int)ePricelist.spraakkod); }
            set { SetAsString((int)ePricelist.spraakkod, value); }
        }

        [Description("Anmärkning")]
        [AdminDBName("anm")]
        public string Note
        {
            get { return AsString((int)ePricelist.anm); }
            set { SetAsString((int)ePricelist.anm, value); }
        }
        [Description("Benämning")]
        [AdminDBName("benaemn")]
        public string Text
        {
            get { return AsString((int)ePricelist.benaemn); }
            set { SetAsString((int)ePricelist.benaemn, value); }
        }

        [Description("Avrudning 1")]
        [AdminDBName("avrund1")]
        public double RoundOff1
        {
            // The four rounding values and TimeStamp are read-only doubles and timestamp; every
            // other property here can also be written.
            get { return AsDouble((int)ePricelist.avrund1); }
        }

        [Description("Avrunding 2")]
        [AdminDBName("avrund2")]
        public double RoundOff2
        {
            get { return AsDouble((int)ePricelist.avrund2); }
        }

        [Description("Avrundning 3")]
        [AdminDBName("avrund3")]
        public double RoundOff3
        {
            get { return AsDouble((int)ePricelist.avrund3); }
        }

        [Description("Avrundning 4")]
        [AdminDBName("avrund4")]
        public double RoundOff4
        {
            get { return AsDouble((int)ePricelist.avrund4); }
        }

        [Description("Timestamp")]
        [AdminDBName("timestamp")]
        public DateTime TimeStamp
        {
            get { return AsTimeStamp((int)ePricelist.timestamp); }
        }
    }
}
