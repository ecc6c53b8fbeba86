/*
 * Maps rows of the kundrbt2 table, one discount rule per row under a discount number, to
 * read-write typed properties. Each property names its column in AdminDBName and carries a Swedish
 * label in Description. Getters and setters go through the inherited field accessors by enum
 * index. The constructor leaves AdkSortOrder as the base class sets it.
 */
using BELNOLIO.Adk.Attributes;
using BELNOLIO.MRF.Adk;
using System;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    [AdminDBTableName("kundrbt2")]
    public class CustomerDiscountRow : AdkModel
    {
        public CustomerDiscountRow() : base(AdkTables.CustomerDiscountRow)
        {
        }

        /// <summary>
        /// Uses the same column name, KUNDRBTNR, as DiscountAgreement.Code.
        /// </summary>
        [Description("Kundrabattnr")]
        [AdminDBName("KUNDRBTNR")]
        public string Code
        {
            get { return AsString((int)eCustomerDiscountRow.Code); }
            set { SetAsString((int)eCustomerDiscountRow.Code, value); }
        }

        [Description("ArtkelgruppFlagga")]
        [AdminDBName("ARTGRP_FLG")]
        public bool ArticleGroupDiscount
        {
            get { return AsBoolean((int)eCustomerDiscountRow.ArticleGroupDiscount); }
            set { SetAsBoolean((int)eCustomerDiscountRow.ArticleGroupDiscount, value); }
        }

        [Description("Aritkelgrupp")]
        [AdminDBName("ARTGRP")]
        public string ArticleGroup
        {
            get { return AsString((int)eCustomerDiscountRow.ArticleGroup); }
            set { SetAsString((int)eCustomerDiscountRow.ArticleGroup, value); }
        }

        [Description("Artikelnummer")]
        [AdminDBName("ARTNR")]
        public string ArticleNumber
        {
            get { return AsString((int)eCustomerDiscountRow.ArticleNumber); }
            set { SetAsString((int)eCustomerDiscountRow.ArticleNumber, value); }
        }

        [Description("Prislista")]
        [AdminDBName("PRISL")]
        public string Pricelist
        {
            get { return AsString((int)eCustomerDiscountRow.PriceList); }
            set { SetAsString((int)eCustomerDiscountRow.PriceList, value); }
        }

        [Description("Radradbatt")]
        [AdminDBName("RADRBT")]
        public double Rowdiscount
        {
            get { return AsDouble((int)eCustomerDiscountRow.Rowdiscount); }
            set { SetAsDouble((int)eCustomerDiscountRow.Rowdiscount, value); }
        }

        /// <summary>
        /// Read-only; it is the one property here without a setter.
        /// </summary>
        [Description("Tidsstämpel")]
        [AdminDBName("TIMESTAMP")]
        public DateTime Timestamp
        {
            get { return AsTimeStamp((int)eCustomerDiscountRow.Timestamp); }
        }
    }
}
