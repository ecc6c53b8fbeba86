/*
 * Maps the kundrbt table, one agreement per discount number with its text, price list, invoice
 * discount and row discount, to read-write properties. The constructor sets the sort order to the
 * discount number.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Attributes;
using BELNOLIO.MRF.Adk;
using System;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    [AdminDBTableName("kundrbt")]
    public class DiscountAgreement : AdkModel
    {
        public DiscountAgreement() : base(AdkTables.DiscountAgreement)
        {
            AdkSortOrder = ADK_SORT_ORDER.SORT_ORDER_KUNDRBTNR;
        }

        /// <summary>
        /// Uses the same column name, KUNDRBTNR, as CustomerDiscountRow.Code.
        /// </summary>
        [Description("Artikelnummer")]
        [AdminDBName("KUNDRBTNR")]
        public string Code
        {
            get { return AsString((int)eDiscountAgreement.Code); }
            set { SetAsString((int)eDiscountAgreement.Code, value); }
        }

        [Description("Text")]
        [AdminDBName("BENAEMN")]
        public string Text
        {
            get { return AsString((int)eDiscountAgreement.Text); }
            set { SetAsString((int)eDiscountAgreement.Text, value); }
        }

        [Description("Prislista")]
        [AdminDBName("PRISL")]
        public string Pricelist
        {
            get { return AsString((int)eDiscountAgreement.Pricelist); }
            set { SetAsString((int)eDiscountAgreement.Pricelist, value); }
        }

        [Description("Fakturarabatt")]
        [AdminDBName("FKTRBT")]
        public double Invoicediscount
        {
            // Both discounts are plain doubles passed through unchanged; the model does no range
            // check.
            get { return AsDouble((int)eDiscountAgreement.InvoiceDiscount); }
            set { SetAsDouble((int)eDiscountAgreement.InvoiceDiscount, value); }
        }

        [Description("Radrabatt")]
        [AdminDBName("RADRBT")]
        public double Rowdiscount
        {
            get { return AsDouble((int)eDiscountAgreement.Rowdiscount); }
            set { SetAsDouble((int)eDiscountAgreement.Rowdiscount, value); }
        }

        [Description("Tidsstämpel")]
        [AdminDBName("TIMESTAMP")]
        public DateTime Timestamp
        {
            get { return AsTimeStamp((int)eDiscountAgreement.Timestamp); }
            set { SetAsDate((int)eDiscountAgreement.Timestamp, value); }
        }
    }
}
