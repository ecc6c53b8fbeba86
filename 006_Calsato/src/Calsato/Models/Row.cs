/*
 * Describes the XML layout of invoices for XmlSerializer. An invoices element holds invoice
 * elements, and each has an atFakturor part and a rows element whose row children map to Row. The
 * serializer does the reading and writing, and the classes hold no logic or checks. The names in
 * the attributes set the XML, so C# properties can be renamed without changing the format, but
 * attribute names cannot.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calsato.Models
{
    /// <summary>
    /// XmlRoot applies only when Row is serialized on its own. Inside Rows, the element name comes
    /// from the XmlElement on Rows.Row, which is also "row".
    /// </summary>
    [XmlRoot(ElementName = "row")]
    public class Row
	{
		/// <summary>
		/// A missing element leaves its property at the default: null for strings, 0 for numbers
		/// and false for flags.
		/// </summary>
		[XmlElement(ElementName = "OOI_ROW_ARTICLE_NUMBER")]
		public string ARTICLE_NUMBER { get; set; }
		[XmlElement(ElementName = "OOI_ROW_SUPPLIER_ARTICLE_NUMBER")]
		public string SUPPLIER_ARTICLE_NUMBER { get; set; }
		/// <summary>
		/// Doubles are read and written in XML's culture-independent form, with a dot as the
		/// decimal separator.
		/// </summary>
		[XmlElement(ElementName = "OOI_ROW_QUANTITY1")]
		public double ROW_QUANTITY1 { get; set; }
		[XmlElement(ElementName = "OOI_ROW_QUANTITY2")]
		public double QUANTITY2 { get; set; }
		[XmlElement(ElementName = "OOI_ROW_QUANTITY3")]
		public double QUANTITY3 { get; set; }
		[XmlElement(ElementName = "OOI_ROW_PRICE_EACH_CURRENT_CURRENCY")]
		public double PRICE_EACH_CURRENT_CURRENCY { get; set; }
		[XmlElement(ElementName = "OOI_ROW_PRICE2")]
		public double PRICE2 { get; set; }
		[XmlElement(ElementName = "OOI_ROW_DISCOUNT")]
		public double DISCOUNT { get; set; }
		/// <summary>
		/// Flags accept the XML boolean forms true, false, 1 or 0. Any other text makes
		/// deserialization fail.
		/// </summary>
		[XmlElement(ElementName = "OOI_ROW_AMOUNT_DISCOUNT_FLAG")]
		public bool AMOUNT_DISCOUNT_FLAG { get; set; }
		[XmlElement(ElementName = "OOI_ROW_AMOUNT_CURRENT_CURRENCY")]
		public double AMOUNT_CURRENT_CURRENCY { get; set; }
		[XmlElement(ElementName = "OOI_ROW_AMOUNT_DOMESTIC_CURRENCY")]
		public double AMOUNT_DOMESTIC_CURRENCY { get; set; }
		[XmlElement(ElementName = "OOI_ROW_ACCOUNT_NUMBER")]
		public string ACCOUNT_NUMBER { get; set; }
		[XmlElement(ElementName = "OOI_ROW_PROFIT_CENTRE")]
		public string PROFIT_CENTRE { get; set; }
		[XmlElement(ElementName = "OOI_ROW_PROJECT")]
		public string PROJECT { get; set; }
		[XmlElement(ElementName = "OOI_ROW_TEXT")]
		public string TEXT { get; set; }
		[XmlElement(ElementName = "OOI_ROW_UNIT")]
		public string UNIT { get; set; }
		[XmlElement(ElementName = "OOI_ROW_VAT_CODE")]
		public string VAT_CODE { get; set; }
		[XmlElement(ElementName = "OOI_ROW_NOTE_OF_OUTSTANDING_ORDERS")]
		public bool NOTE_OF_OUTSTANDING_ORDERS { get; set; }
		/// <summary>
		/// Dates are non-nullable, so an absent date reads as DateTime.MinValue and is still
		/// written out on serialization.
		/// </summary>
		[XmlElement(ElementName = "OOI_ROW_DATE2")]
		public DateTime DATE2 { get; set; }
		[XmlElement(ElementName = "OOI_ROW_TYPE_OF_ROW")]
		public string TYPE_OF_ROW { get; set; }
		[XmlElement(ElementName = "OOI_ROW_CONTRIBUTION_DEGREE")]
		public double CONTRIBUTION_DEGREE { get; set; }
		[XmlElement(ElementName = "OOI_ROW_CONTRIBUTION_MARGIN")]
		public double CONTRIBUTION_MARGIN { get; set; }
		[XmlElement(ElementName = "OOI_ROW_PRINT")]
		public bool PRINT { get; set; }
		[XmlElement(ElementName = "OOI_ROW_BAR_CODE")]
		public string BAR_CODE { get; set; }
		[XmlElement(ElementName = "OOI_ROW_DATE3")]
		public DateTime DATE3 { get; set; }
		[XmlElement(ElementName = "OOI_ROW_ARTICLE_TYPE")]
		public string ARTICLE_TYPE { get; set; }
		[XmlElement(ElementName = "OOI_ROW_FROM_TYPE")]
		public string FROM_TYPE { get; set; }
		[XmlElement(ElementName = "OOI_ROW_FROM_DOCUMENT")]
		public double FROM_DOCUMENT { get; set; }
		[XmlElement(ElementName = "OOI_ROW_FROM_DOCROW")]
		public double FROM_DOCROW { get; set; }
		/// <summary>
		/// Int fields such as this one reject decimal text such as 1.5, which the double fields
		/// accept.
		/// </summary>
		[XmlElement(ElementName = "OOI_ROW_ROWNUMBER")]
		public int ROWNUMBER { get; set; }
		[XmlElement(ElementName = "OOI_ROW_CONNECTION_TYPE")]
		public string CONNECTION_TYPE { get; set; }
		[XmlElement(ElementName = "OOI_ROW_CONNECTION_DOCUMENT")]
		public int CONNECTION_DOCUMENT { get; set; }
		[XmlElement(ElementName = "OOI_ROW_CONNECTION_DOCROW")]
		public int CONNECTION_DOCROW { get; set; }
		[XmlElement(ElementName = "OOI_ROW_SERIAL_NUMBER")]
		public string SERIAL_NUMBER { get; set; }
		[XmlElement(ElementName = "OOI_ROW_BATCH_NUMBER")]
		public string BATCH_NUMBER { get; set; }
		[XmlElement(ElementName = "OOI_ROW_BEST_BEFORE")]
		public DateTime BEST_BEFORE { get; set; }
		[XmlElement(ElementName = "OOI_ROW_NOTIFY_QT1")]
		public double NOTIFY_QT1 { get; set; }
		[XmlElement(ElementName = "OOI_ROW_NOTIFY_QT2")]
		public double NOTIFY_QT2 { get; set; }
		[XmlElement(ElementName = "OOI_ROW_PIN_BOOKING")]
		public bool PIN_BOOKING { get; set; }
		[XmlElement(ElementName = "OOI_ROW_NUM_PIN_BOOKING")]
		public double NUM_PIN_BOOKING { get; set; }
		[XmlElement(ElementName = "OOI_ROW_LABOUR_COST")]
		public bool LABOUR_COST { get; set; }
		[XmlElement(ElementName = "OOI_ROW_QT_BOOKING")]
		public double QT_BOOKING { get; set; }
		[XmlElement(ElementName = "OOI_ROW_ORDER_BASE_TYPE")]
		public string ORDER_BASE_TYPE { get; set; }
		[XmlElement(ElementName = "OOI_ROW_USER_ID")]
		public string USER_ID { get; set; }
		[XmlElement(ElementName = "OOI_ROW_STRUCTURE_ORDER")]
		public int STRUCTURE_ORDER { get; set; }
		[XmlElement(ElementName = "OOI_ROW_PACKAGE")]
		public bool PACKAGE { get; set; }
		[XmlElement(ElementName = "OOI_ROW_STRUCTURE")]
		public bool STRUCTURE { get; set; }
		[XmlElement(ElementName = "OOI_ROW_TIMESTAMP")]
		public DateTime TIMESTAMP { get; set; }
		[XmlElement(ElementName = "OOI_ROW_TAX_REDUCTION_TYPES")]
		public string TAX_REDUCTION_TYPES { get; set; }
		[XmlElement(ElementName = "OOI_ROW_HOURS_WORKED")]
		public double HOURS_WORKED { get; set; }
		[XmlElement(ElementName = "OOI_ROW_CALCULATED_VAT")]
		public double CALCULATED_VAT { get; set; }
		/// <summary>
		/// Kept as text and passed through unparsed, unlike CALCULATED_VAT above.
		/// </summary>
		[XmlElement(ElementName = "OOI_ROW_CALCULATED_VAT_FLOAT")]
		public string CALCULATED_VAT_FLOAT { get; set; }
	}

    [XmlRoot(ElementName = "rows")]
    public class Rows
	{
        /// <summary>
        /// XmlElement on a list writes each item as a row element directly inside rows, with no
        /// extra wrapper. An empty list writes no row elements.
        /// </summary>
        [XmlElement(ElementName = "row")]
        public List<Row> Row { get; set; } = new List<Row> { };
    }

    [XmlRoot(ElementName = "invoice")]
    public class Invoice
	{
        /// <summary>
        /// Both parts start as empty objects, so a new Invoice serializes with atFakturor and rows
        /// elements even before anything is filled in.
        /// </summary>
        [XmlElement(ElementName = "atFakturor")]
        public AtFakturor AtFakturor { get; set; } = new AtFakturor();

        [XmlElement(ElementName = "rows")]
        public Rows Rows { get; set; } = new Rows();

    }

    [XmlRoot(ElementName = "invoices")]
    public class Invoices
	{
        /// <summary>
        /// Deserializing adds each invoice element to this list that already exists. An invoices
        /// element with no children therefore gives an empty list, not null.
        /// </summary>
        [XmlElement(ElementName = "invoice")]
        public List<Invoice> Invoice { get; set; } = new List<Invoice>();
    }
}
