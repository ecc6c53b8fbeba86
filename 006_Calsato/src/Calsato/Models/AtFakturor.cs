/*
 * Describes one invoice record as XML whose root element is atFakturor, so XmlSerializer can read
 * such a document into an object and write the object back out. The root carries two XML
 * attributes, key and customerkey, and each other property maps to a child element whose name is
 * OOI_HEAD_ followed by the property name. Most properties also carry a ConnectedField attribute
 * that names a member of the Invoice type from BELNOLIO.Adk.Models through nameof, which pairs
 * each of those properties with an invoice member. The class holds only auto-properties with no
 * logic, so all parsing and formatting comes from the serializer's rules for each property type.
 */
using BELNOLIO.Adk.Attributes;
using BELNOLIO.Adk.Models;
using AdkInvoice = BELNOLIO.Adk.Models.Invoice;
using System;
using System.Xml.Serialization;

namespace Calsato.Models
{
    /// <summary>
    /// XmlRoot sets no Namespace, so the document's root element must be named exactly atFakturor
    /// in no namespace; any other root name makes XmlSerializer.Deserialize throw
    /// InvalidOperationException before any property is read.
    /// </summary>
    [XmlRoot(ElementName = "atFakturor")]
    public class AtFakturor
    {
        /// <summary>
        /// Read from the root's key attribute rather than a child element; attribute names match
        /// case-sensitively, so Key="..." is ignored, and a missing attribute leaves the property
        /// null.
        /// </summary>
        [XmlAttribute(AttributeName = "key")]
        public string Key { get; set; }

        /// <summary>
        /// Mapped only to the customerkey XML attribute, with no ConnectedField pairing, so it
        /// travels with the XML but is not tied to an invoice member.
        /// </summary>
        [XmlAttribute(AttributeName = "customerkey")]
        public string Customerkey { get; set; }

        /// <summary>
        /// ConnectedField takes the member name through nameof, so renaming or removing
        /// Document_number on the Invoice type becomes a compile error here instead of a silent
        /// mismatch. As a non-nullable long, a missing element leaves 0.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Document_number))]
        [XmlElement(ElementName = "OOI_HEAD_DOCUMENT_NUMBER")]
        public long DOCUMENT_NUMBER { get; set; }

        /// <summary>
        /// Declared long? so that a missing element leaves null, unlike DOCUMENT_NUMBER, which
        /// falls back to 0; the same holds for the three connection numbers that follow. An element
        /// holding 0 is therefore distinct from one that is absent.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Document_connection_number1))]
        [XmlElement(ElementName = "OOI_HEAD_DOCUMENT_CONNECTION_NUMBER1")]
        public long? DOCUMENT_CONNECTION_NUMBER1 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Document_connection_number2))]
        [XmlElement(ElementName = "OOI_HEAD_DOCUMENT_CONNECTION_NUMBER2")]
        public long? DOCUMENT_CONNECTION_NUMBER2 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Document_connection_number3))]
        [XmlElement(ElementName = "OOI_HEAD_DOCUMENT_CONNECTION_NUMBER3")]
        public long? DOCUMENT_CONNECTION_NUMBER3 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Document_connection_number4))]
        [XmlElement(ElementName = "OOI_HEAD_DOCUMENT_CONNECTION_NUMBER4")]
        public long? DOCUMENT_CONNECTION_NUMBER4 { get; set; }

        /// <summary>
        /// Bool elements parse with XML schema rules: "true", "1", "false" and "0" are accepted,
        /// while "True" or "yes" make deserialization throw; a missing element leaves false, as for
        /// every bool here.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Document_not_done))]
        [XmlElement(ElementName = "OOI_HEAD_DOCUMENT_NOT_DONE")]
        public bool DOCUMENT_NOT_DONE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Document_printed))]
        [XmlElement(ElementName = "OOI_HEAD_DOCUMENT_PRINTED")]
        public bool DOCUMENT_PRINTED { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Document_cancelled))]
        [XmlElement(ElementName = "OOI_HEAD_DOCUMENT_CANCELLED")]
        public bool DOCUMENT_CANCELLED { get; set; }

        /// <summary>
        /// DateTime elements use the xs:dateTime format; a value with an offset, such as
        /// 2024-01-01T00:00:00+02:00, is read as local time, and the Kind of the value decides
        /// whether an offset or Z is written back.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Document_date1))]
        [XmlElement(ElementName = "OOI_HEAD_DOCUMENT_DATE1")]
        public DateTime DOCUMENT_DATE1 { get; set; }

        /// <summary>
        /// Non-nullable, so a missing element leaves DateTime.MinValue (0001-01-01), which is
        /// indistinguishable here from a document that sets that value explicitly.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Document_date2))]
        [XmlElement(ElementName = "OOI_HEAD_DOCUMENT_DATE2")]
        public DateTime DOCUMENT_DATE2 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Order_delivered))]
        [XmlElement(ElementName = "OOI_HEAD_ORDER_DELIVERED")]
        public bool ORDER_DELIVERED { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Order_pick_printed))]
        [XmlElement(ElementName = "OOI_HEAD_ORDER_PICK_PRINTED")]
        public bool ORDER_PICK_PRINTED { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Order_delivery_note_printed))]
        [XmlElement(ElementName = "OOI_HEAD_ORDER_DELIVERY_NOTE_PRINTED")]
        public bool ORDER_DELIVERY_NOTE_PRINTED { get; set; }

        /// <summary>
        /// Kept as a string, so the element text is stored as-is with no check against a fixed set
        /// of invoice types.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Type_of_invoice))]
        [XmlElement(ElementName = "OOI_HEAD_TYPE_OF_INVOICE")]
        public string TYPE_OF_INVOICE { get; set; }

        /// <summary>
        /// Carried separately from the customerkey attribute; nothing in this class keeps the two
        /// values in step.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Customer_number))]
        [XmlElement(ElementName = "OOI_HEAD_CUSTOMER_NUMBER")]
        public string CUSTOMER_NUMBER { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Customer_name))]
        [XmlElement(ElementName = "OOI_HEAD_CUSTOMER_NAME")]
        public string CUSTOMER_NAME { get; set; }

        /// <summary>
        /// For string elements, an empty element such as &lt;OOI_HEAD_MAILING_ADDRESS1/&gt; yields
        /// an empty string while a missing element leaves null, so callers can tell the two apart.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Mailing_address1))]
        [XmlElement(ElementName = "OOI_HEAD_MAILING_ADDRESS1")]
        public string MAILING_ADDRESS1 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Mailing_address2))]
        [XmlElement(ElementName = "OOI_HEAD_MAILING_ADDRESS2")]
        public string MAILING_ADDRESS2 { get; set; }

        /// <summary>
        /// Held as text, so a zipcode with a leading zero or a space, e.g. "012 34", keeps its
        /// exact form; a numeric type would lose both.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Zipcode))]
        [XmlElement(ElementName = "OOI_HEAD_ZIPCODE")]
        public string ZIPCODE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.City))]
        [XmlElement(ElementName = "OOI_HEAD_CITY")]
        public string CITY { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Country))]
        [XmlElement(ElementName = "OOI_HEAD_COUNTRY")]
        public string COUNTRY { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Delivery_name))]
        [XmlElement(ElementName = "OOI_HEAD_DELIVERY_NAME")]
        public string DELIVERY_NAME { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Delivery_mailing_address1))]
        [XmlElement(ElementName = "OOI_HEAD_DELIVERY_MAILING_ADDRESS1")]
        public string DELIVERY_MAILING_ADDRESS1 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Delivery_mailing_address2))]
        [XmlElement(ElementName = "OOI_HEAD_DELIVERY_MAILING_ADDRESS2")]
        public string DELIVERY_MAILING_ADDRESS2 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Delivery_zipcode))]
        [XmlElement(ElementName = "OOI_HEAD_DELIVERY_ZIPCODE")]
        public string DELIVERY_ZIPCODE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Delivery_city))]
        [XmlElement(ElementName = "OOI_HEAD_DELIVERY_CITY")]
        public string DELIVERY_CITY { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Delivery_country))]
        [XmlElement(ElementName = "OOI_HEAD_DELIVERY_COUNTRY")]
        public string DELIVERY_COUNTRY { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Customer_reference_name))]
        [XmlElement(ElementName = "OOI_HEAD_CUSTOMER_REFERENCE_NAME")]
        public string CUSTOMER_REFERENCE_NAME { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Customer_order_number))]
        [XmlElement(ElementName = "OOI_HEAD_CUSTOMER_ORDER_NUMBER")]
        public string CUSTOMER_ORDER_NUMBER { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Customer_reference_number))]
        [XmlElement(ElementName = "OOI_HEAD_CUSTOMER_REFERENCE_NUMBER")]
        public string CUSTOMER_REFERENCE_NUMBER { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Our_reference_name))]
        [XmlElement(ElementName = "OOI_HEAD_OUR_REFERENCE_NAME")]
        public string OUR_REFERENCE_NAME { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.District_code))]
        [XmlElement(ElementName = "OOI_HEAD_DISTRICT_CODE")]
        public string DISTRICT_CODE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Seller_code))]
        [XmlElement(ElementName = "OOI_HEAD_SELLER_CODE")]
        public string SELLER_CODE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Currency_code))]
        [XmlElement(ElementName = "OOI_HEAD_CURRENCY_CODE")]
        public string CURRENCY_CODE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Language_code))]
        [XmlElement(ElementName = "OOI_HEAD_LANGUAGE_CODE")]
        public string LANGUAGE_CODE { get; set; }

        /// <summary>
        /// Doubles parse with invariant XML rules: "1.25" reads as 1.25, but "1,25" makes
        /// deserialization throw, whatever the machine's culture.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Currency_rate))]
        [XmlElement(ElementName = "OOI_HEAD_CURRENCY_RATE")]
        public double CURRENCY_RATE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Currency_unit))]
        [XmlElement(ElementName = "OOI_HEAD_CURRENCY_UNIT")]
        public string CURRENCY_UNIT { get; set; }

        /// <summary>
        /// Like the other flags, these four map one-to-one onto bool members of the Invoice type; a
        /// missing element reads as false, not as unknown.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Reminder))]
        [XmlElement(ElementName = "OOI_HEAD_REMINDER")]
        public bool REMINDER { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Demand_fee))]
        [XmlElement(ElementName = "OOI_HEAD_DEMAND_FEE")]
        public bool DEMAND_FEE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Invoice_interest))]
        [XmlElement(ElementName = "OOI_HEAD_INVOICE_INTEREST")]
        public bool INVOICE_INTEREST { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Export))]
        [XmlElement(ElementName = "OOI_HEAD_EXPORT")]
        public bool EXPORT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Including_vat))]
        [XmlElement(ElementName = "OOI_HEAD_INCLUDING_VAT")]
        public bool INCLUDING_VAT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Do_not_create_backorder))]
        [XmlElement(ElementName = "OOI_HEAD_DO_NOT_CREATE_BACKORDER")]
        public bool DO_NOT_CREATE_BACKORDER { get; set; }

        /// <summary>
        /// A code stored as text, with no lookup or validation against price lists in this class.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.List_of_price_code))]
        [XmlElement(ElementName = "OOI_HEAD_LIST_OF_PRICE_CODE")]
        public string LIST_OF_PRICE_CODE { get; set; }

        /// <summary>
        /// Unlike CODE_OF_DISCOUNT, which is a text code, this is a number; a missing element
        /// leaves 0.0.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Invoice_discount))]
        [XmlElement(ElementName = "OOI_HEAD_INVOICE_DISCOUNT")]
        public double INVOICE_DISCOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Code_of_discount))]
        [XmlElement(ElementName = "OOI_HEAD_CODE_OF_DISCOUNT")]
        public string CODE_OF_DISCOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Code_of_terms_of_payment))]
        [XmlElement(ElementName = "OOI_HEAD_CODE_OF_TERMS_OF_PAYMENT")]
        public string CODE_OF_TERMS_OF_PAYMENT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Code_of_terms_of_delivery))]
        [XmlElement(ElementName = "OOI_HEAD_CODE_OF_TERMS_OF_DELIVERY")]
        public string CODE_OF_TERMS_OF_DELIVERY { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Code_of_way_of_delivery))]
        [XmlElement(ElementName = "OOI_HEAD_CODE_OF_WAY_OF_DELIVERY")]
        public string CODE_OF_WAY_OF_DELIVERY { get; set; }

        /// <summary>
        /// Three free-text slots mapped one-to-one onto Text1 to Text3; empty and missing elements
        /// differ as described for the address fields.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Text1))]
        [XmlElement(ElementName = "OOI_HEAD_TEXT1")]
        public string TEXT1 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Text2))]
        [XmlElement(ElementName = "OOI_HEAD_TEXT2")]
        public string TEXT2 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Text3))]
        [XmlElement(ElementName = "OOI_HEAD_TEXT3")]
        public string TEXT3 { get; set; }

        /// <summary>
        /// The VAT fields form groups sharing the suffixes 1 to 4 (rate set, basis, amount,
        /// account), each mapped to the same-suffixed Invoice member; this class does not relate
        /// them to one another.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Set_of_vat1))]
        [XmlElement(ElementName = "OOI_HEAD_SET_OF_VAT1")]
        public double SET_OF_VAT1 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Set_of_vat2))]
        [XmlElement(ElementName = "OOI_HEAD_SET_OF_VAT2")]
        public double SET_OF_VAT2 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Set_of_vat3))]
        [XmlElement(ElementName = "OOI_HEAD_SET_OF_VAT3")]
        public double SET_OF_VAT3 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Set_of_vat4))]
        [XmlElement(ElementName = "OOI_HEAD_SET_OF_VAT4")]
        public double SET_OF_VAT4 { get; set; }

        /// <summary>
        /// A missing cargo amount reads as 0.0, the same value as an explicit zero.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Cargo_amount))]
        [XmlElement(ElementName = "OOI_HEAD_CARGO_AMOUNT")]
        public double CARGO_AMOUNT { get; set; }

        /// <summary>
        /// Declared int? while VAT_CODE_DISPATCH_FEE is a plain int: with both elements missing,
        /// this one stays null but the dispatch-fee code becomes 0.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Cargo_vat_code))]
        [XmlElement(ElementName = "OOI_HEAD_CARGO_VAT_CODE")]
        public int? CARGO_VAT_CODE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Dispatch_fee))]
        [XmlElement(ElementName = "OOI_HEAD_DISPATCH_FEE")]
        public double DISPATCH_FEE { get; set; }

        /// <summary>
        /// Non-nullable, so a missing element gives 0 rather than null.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Vat_code_dispatch_fee))]
        [XmlElement(ElementName = "OOI_HEAD_VAT_CODE_DISPATCH_FEE")]
        public int VAT_CODE_DISPATCH_FEE { get; set; }

        /// <summary>
        /// Round-off is carried as a given value; nothing here derives it from TOTAL_AMOUNT or any
        /// other amount.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Round_off))]
        [XmlElement(ElementName = "OOI_HEAD_ROUND_OFF")]
        public double ROUND_OFF { get; set; }

        /// <summary>
        /// Amounts are binary doubles, so arithmetic on them rounds: 0.1 + 0.2 yields
        /// 0.30000000000000004. This class stores totals as sent and never recomputes them from the
        /// rows or VAT fields.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Total_amount))]
        [XmlElement(ElementName = "OOI_HEAD_TOTAL_AMOUNT")]
        public double TOTAL_AMOUNT { get; set; }

        /// <summary>
        /// BALANCE and BALANCE2 further down map to two separate Invoice members and are not linked
        /// in this class.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Balance))]
        [XmlElement(ElementName = "OOI_HEAD_BALANCE")]
        public double BALANCE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Project_code))]
        [XmlElement(ElementName = "OOI_HEAD_PROJECT_CODE")]
        public string PROJECT_CODE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Profit_centre))]
        [XmlElement(ElementName = "OOI_HEAD_PROFIT_CENTRE")]
        public string PROFIT_CENTRE { get; set; }

        /// <summary>
        /// The basis group starts at suffix 0, while the rate, amount and account groups start at
        /// 1, so BASIS_OF_VAT0 has no same-suffixed partner in this class.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Basis_of_vat0))]
        [XmlElement(ElementName = "OOI_HEAD_BASIS_OF_VAT0")]
        public double BASIS_OF_VAT0 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Basis_of_vat1))]
        [XmlElement(ElementName = "OOI_HEAD_BASIS_OF_VAT1")]
        public double BASIS_OF_VAT1 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Basis_of_vat2))]
        [XmlElement(ElementName = "OOI_HEAD_BASIS_OF_VAT2")]
        public double BASIS_OF_VAT2 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Basis_of_vat3))]
        [XmlElement(ElementName = "OOI_HEAD_BASIS_OF_VAT3")]
        public double BASIS_OF_VAT3 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Basis_of_vat4))]
        [XmlElement(ElementName = "OOI_HEAD_BASIS_OF_VAT4")]
        public double BASIS_OF_VAT4 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Amount_of_vat1))]
        [XmlElement(ElementName = "OOI_HEAD_AMOUNT_OF_VAT1")]
        public double AMOUNT_OF_VAT1 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Amount_of_vat2))]
        [XmlElement(ElementName = "OOI_HEAD_AMOUNT_OF_VAT2")]
        public double AMOUNT_OF_VAT2 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Amount_of_vat3))]
        [XmlElement(ElementName = "OOI_HEAD_AMOUNT_OF_VAT3")]
        public double AMOUNT_OF_VAT3 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Amount_of_vat4))]
        [XmlElement(ElementName = "OOI_HEAD_AMOUNT_OF_VAT4")]
        public double AMOUNT_OF_VAT4 { get; set; }

        /// <summary>
        /// Stored as a plain double; nothing here limits it to any range.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Penalty_interest_rate))]
        [XmlElement(ElementName = "OOI_HEAD_PENALTY_INTEREST_RATE")]
        public double PENALTY_INTEREST_RATE { get; set; }

        /// <summary>
        /// Account fields are text, so an account number keeps its exact characters, including any
        /// leading zeros.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Customer_demand_account))]
        [XmlElement(ElementName = "OOI_HEAD_CUSTOMER_DEMAND_ACCOUNT")]
        public string CUSTOMER_DEMAND_ACCOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Cargo_account))]
        [XmlElement(ElementName = "OOI_HEAD_CARGO_ACCOUNT")]
        public string CARGO_ACCOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Dispatch_fee_account))]
        [XmlElement(ElementName = "OOI_HEAD_DISPATCH_FEE_ACCOUNT")]
        public string DISPATCH_FEE_ACCOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Balance2))]
        [XmlElement(ElementName = "OOI_HEAD_BALANCE2")]
        public double BALANCE2 { get; set; }

        /// <summary>
        /// An int, unlike DOCUMENT_NUMBER, which is a long: an element such as 3000000000 exceeds
        /// int.MaxValue (2147483647) and makes deserialization throw.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Number_of_original_invoice))]
        [XmlElement(ElementName = "OOI_HEAD_NUMBER_OF_ORIGINAL_INVOICE")]
        public int NUMBER_OF_ORIGINAL_INVOICE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Vat1_account))]
        [XmlElement(ElementName = "OOI_HEAD_VAT1_ACCOUNT")]
        public string VAT1_ACCOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Vat2_account))]
        [XmlElement(ElementName = "OOI_HEAD_VAT2_ACCOUNT")]
        public string VAT2_ACCOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Vat3_account))]
        [XmlElement(ElementName = "OOI_HEAD_VAT3_ACCOUNT")]
        public string VAT3_ACCOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Vat4_account))]
        [XmlElement(ElementName = "OOI_HEAD_VAT4_ACCOUNT")]
        public string VAT4_ACCOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Round_off_account))]
        [XmlElement(ElementName = "OOI_HEAD_ROUND_OFF_ACCOUNT")]
        public string ROUND_OFF_ACCOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Discount_account))]
        [XmlElement(ElementName = "OOI_HEAD_DISCOUNT_ACCOUNT")]
        public string DISCOUNT_ACCOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Customer_invoice_vat_number))]
        [XmlElement(ElementName = "OOI_HEAD_CUSTOMER_INVOICE_VAT_NUMBER")]
        public string CUSTOMER_INVOICE_VAT_NUMBER { get; set; }

        /// <summary>
        /// Each of these flags is paired with its own Invoice member; a missing element leaves
        /// false.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Summary_invoice))]
        [XmlElement(ElementName = "OOI_HEAD_SUMMARY_INVOICE")]
        public bool SUMMARY_INVOICE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Eu_account_for_quarterly))]
        [XmlElement(ElementName = "OOI_HEAD_EU_ACCOUNT_FOR_QUARTERLY")]
        public bool EU_ACCOUNT_FOR_QUARTERLY { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Eu_third_part_trade))]
        [XmlElement(ElementName = "OOI_HEAD_EU_THIRD_PART_TRADE")]
        public bool EU_THIRD_PART_TRADE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Save_text))]
        [XmlElement(ElementName = "OOI_HEAD_SAVE_TEXT")]
        public bool SAVE_TEXT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Extra_document_printed))]
        [XmlElement(ElementName = "OOI_HEAD_EXTRA_DOCUMENT_PRINTED")]
        public bool EXTRA_DOCUMENT_PRINTED { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Book_order))]
        [XmlElement(ElementName = "OOI_HEAD_BOOK_ORDER")]
        public bool BOOK_ORDER { get; set; }

        /// <summary>
        /// GROSS, NET, EXCLUDING_OF_VAT, VAT_AMOUNT, CONTRIBUTION_MARGIN and VALUE are independent
        /// stored doubles; no property here computes one from another.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Gross))]
        [XmlElement(ElementName = "OOI_HEAD_GROSS")]
        public double GROSS { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Net))]
        [XmlElement(ElementName = "OOI_HEAD_NET")]
        public double NET { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Excluding_of_vat))]
        [XmlElement(ElementName = "OOI_HEAD_EXCLUDING_OF_VAT")]
        public double EXCLUDING_OF_VAT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Vat_amount))]
        [XmlElement(ElementName = "OOI_HEAD_VAT_AMOUNT")]
        public double VAT_AMOUNT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Contribution_margin))]
        [XmlElement(ElementName = "OOI_HEAD_CONTRIBUTION_MARGIN")]
        public double CONTRIBUTION_MARGIN { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Value))]
        [XmlElement(ElementName = "OOI_HEAD_VALUE")]
        public double VALUE { get; set; }

        /// <summary>
        /// Has no ConnectedField, so it is read and written with the XML but not paired with an
        /// Invoice member.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_TYPE_IN_TEXT")]
        public string TYPE_IN_TEXT { get; set; }

        /// <summary>
        /// Also unpaired; the class holds no row collection, so this count is carried as a plain
        /// number and is never checked against rows.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_NROWS")]
        public int NROWS { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Local_remark))]
        [XmlElement(ElementName = "OOI_HEAD_LOCAL_REMARK")]
        public string LOCAL_REMARK { get; set; }

        /// <summary>
        /// Both credit-copy fields are ints; a missing element leaves 0.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Credit_invoice_copy_number))]
        [XmlElement(ElementName = "OOI_HEAD_CREDIT_INVOICE_COPY_NUMBER")]
        public int CREDIT_INVOICE_COPY_NUMBER { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Credit_invoice_copy_what))]
        [XmlElement(ElementName = "OOI_HEAD_CREDIT_INVOICE_COPY_WHAT")]
        public int CREDIT_INVOICE_COPY_WHAT { get; set; }

        /// <summary>
        /// Location codes kept as text, so digit strings of any length keep every digit, including
        /// leading zeros.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Eanloc))]
        [XmlElement(ElementName = "OOI_HEAD_EANLOC")]
        public string EANLOC { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Delivery_eanloc))]
        [XmlElement(ElementName = "OOI_HEAD_DELIVERY_EANLOC")]
        public string DELIVERY_EANLOC { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Dispatcher))]
        [XmlElement(ElementName = "OOI_HEAD_DISPATCHER")]
        public string DISPATCHER { get; set; }

        /// <summary>
        /// Bool; as elsewhere, "1" and "true" both read as true.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Credit_note_storage_affect))]
        [XmlElement(ElementName = "OOI_HEAD_CREDIT_NOTE_STORAGE_AFFECT")]
        public bool CREDIT_NOTE_STORAGE_AFFECT { get; set; }

        /// <summary>
        /// Kept as a string so a reference like "00123" keeps its leading zeros, where a numeric
        /// type would read it as 123.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Ocr_number))]
        [XmlElement(ElementName = "OOI_HEAD_OCR_NUMBER")]
        public string OCR_NUMBER { get; set; }

        /// <summary>
        /// Country codes are kept as text next to the free-text COUNTRY and DELIVERY_COUNTRY
        /// fields; this class does not check that they agree.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Code_of_country))]
        [XmlElement(ElementName = "OOI_HEAD_CODE_OF_COUNTRY")]
        public string CODE_OF_COUNTRY { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Delivery_code_of_country))]
        [XmlElement(ElementName = "OOI_HEAD_DELIVERY_CODE_OF_COUNTRY")]
        public string DELIVERY_CODE_OF_COUNTRY { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Invoice_base))]
        [XmlElement(ElementName = "OOI_HEAD_INVOICE_BASE")]
        public int INVOICE_BASE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Contractnr))]
        [XmlElement(ElementName = "OOI_HEAD_CONTRACTNR")]
        public string CONTRACTNR { get; set; }

        /// <summary>
        /// A double; a missing element leaves 0.0.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Tot_shipwt))]
        [XmlElement(ElementName = "OOI_HEAD_TOT_SHIPWT")]
        public double TOT_SHIPWT { get; set; }

        /// <summary>
        /// Same DateTime rules as the other dates: a missing element leaves DateTime.MinValue.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Document_date3))]
        [XmlElement(ElementName = "OOI_HEAD_DOCUMENT_DATE3")]
        public DateTime DOCUMENT_DATE3 { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Buildservice))]
        [XmlElement(ElementName = "OOI_HEAD_BUILDSERVICE")]
        public bool BUILDSERVICE { get; set; }

        /// <summary>
        /// Non-nullable, so a document with no last-payment element yields DateTime.MinValue rather
        /// than an empty value.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Last_payment))]
        [XmlElement(ElementName = "OOI_HEAD_LAST_PAYMENT")]
        public DateTime LAST_PAYMENT { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Cash_receipt))]
        [XmlElement(ElementName = "OOI_HEAD_CASH_RECEIPT")]
        public bool CASH_RECEIPT { get; set; }

        /// <summary>
        /// Unlike the neighboring dates, this one has no ConnectedField and is carried only in the
        /// XML.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_STOCK_SHIP_VER_DATE")]
        public DateTime STOCK_SHIP_VER_DATE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Reduced_general_pension_fee))]
        [XmlElement(ElementName = "OOI_HEAD_REDUCED_GENERAL_PENSION_FEE")]
        public bool REDUCED_GENERAL_PENSION_FEE { get; set; }

        /// <summary>
        /// These three flags each map to their own Invoice member; missing elements read as false.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Created_invcom))]
        [XmlElement(ElementName = "OOI_HEAD_CREATED_INVCOM")]
        public bool CREATED_INVCOM { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Created_send))]
        [XmlElement(ElementName = "OOI_HEAD_CREATED_SEND")]
        public bool CREATED_SEND { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Created_received))]
        [XmlElement(ElementName = "OOI_HEAD_CREATED_RECEIVED")]
        public bool CREATED_RECEIVED { get; set; }

        /// <summary>
        /// The tax-reduction group mixes paired and unpaired members: TAX_REDUCTION_TAX_BASIS and
        /// TAX_REDUCTION_NUMBER_OF_PERSONS below have no ConnectedField.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Tax_reduction_included))]
        [XmlElement(ElementName = "OOI_HEAD_TAX_REDUCTION_INCLUDED")]
        public bool TAX_REDUCTION_INCLUDED { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Tax_reduction_manually))]
        [XmlElement(ElementName = "OOI_HEAD_TAX_REDUCTION_MANUALLY")]
        public bool TAX_REDUCTION_MANUALLY { get; set; }

        /// <summary>
        /// No ConnectedField, so this basis travels in the XML alongside the paired TAX_REDUCTION
        /// amount but is not mapped to an Invoice member.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_TAX_REDUCTION_TAX_BASIS")]
        public double TAX_REDUCTION_TAX_BASIS { get; set; }

        /// <summary>
        /// Stored as given; nothing here derives it from TAX_REDUCTION_TAX_BASIS.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Tax_reduction))]
        [XmlElement(ElementName = "OOI_HEAD_TAX_REDUCTION")]
        public double TAX_REDUCTION { get; set; }

        /// <summary>
        /// Unpaired int; a missing element leaves 0.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_TAX_REDUCTION_NUMBER_OF_PERSONS")]
        public int TAX_REDUCTION_NUMBER_OF_PERSONS { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Tax_reduction_building_work))]
        [XmlElement(ElementName = "OOI_HEAD_TAX_REDUCTION_BUILDING_WORK")]
        public bool TAX_REDUCTION_BUILDING_WORK { get; set; }

        /// <summary>
        /// An identity number kept as text, so separators such as a hyphen stay exactly as sent.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Tax_reduction_housing_cooperative_identity_number))]
        [XmlElement(ElementName = "OOI_HEAD_TAX_REDUCTION_HOUSING_COOPERATIVE_IDENTITY_NUMBER")]
        public string TAX_REDUCTION_HOUSING_COOPERATIVE_IDENTITY_NUMBER { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Tax_reduction_description_of_property))]
        [XmlElement(ElementName = "OOI_HEAD_TAX_REDUCTION_DESCRIPTION_OF_PROPERTY")]
        public string TAX_REDUCTION_DESCRIPTION_OF_PROPERTY { get; set; }

        /// <summary>
        /// Stored double, not computed from the other tax-reduction fields.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Tax_reduction_amount_to_pay))]
        [XmlElement(ElementName = "OOI_HEAD_TAX_REDUCTION_AMOUNT_TO_PAY")]
        public double TAX_REDUCTION_AMOUNT_TO_PAY { get; set; }

        /// <summary>
        /// Unpaired string carried only in the XML.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_AGREEMENT_DATE_TYPE")]
        public string AGREEMENT_DATE_TYPE { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so a missing timestamp becomes DateTime.MinValue; the Kind rules
        /// above decide how it is written back.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Timestamp))]
        [XmlElement(ElementName = "OOI_HEAD_TIMESTAMP")]
        public DateTime TIMESTAMP { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Customer_reference_sign))]
        [XmlElement(ElementName = "OOI_HEAD_CUSTOMER_REFERENCE_SIGN")]
        public string CUSTOMER_REFERENCE_SIGN { get; set; }

        /// <summary>
        /// The ints from here to the print options all read as 0 when their elements are missing.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Delivery_id))]
        [XmlElement(ElementName = "OOI_HEAD_DELIVERY_ID")]
        public int DELIVERY_ID { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Order_base))]
        [XmlElement(ElementName = "OOI_HEAD_ORDER_BASE")]
        public int ORDER_BASE { get; set; }

        /// <summary>
        /// Text, so it is stored without checking it against any fixed set of base types.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Order_base_type))]
        [XmlElement(ElementName = "OOI_HEAD_ORDER_BASE_TYPE")]
        public string ORDER_BASE_TYPE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Electronic_reference))]
        [XmlElement(ElementName = "OOI_HEAD_ELECTRONIC_REFERENCE")]
        public string ELECTRONIC_REFERENCE { get; set; }

        /// <summary>
        /// The three print options are separate ints, each paired with its own Invoice member.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.PrintOption))]
        [XmlElement(ElementName = "OOI_HEAD_PRINTOPTION")]
        public int PRINTOPTION { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.PrintOption_DeliveryNote))]
        [XmlElement(ElementName = "OOI_HEAD_PRINTOPTION_DELIVERY_NOTE")]
        public int PRINTOPTION_DELIVERY_NOTE { get; set; }

        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.PrintOption_Extra_document))]
        [XmlElement(ElementName = "OOI_HEAD_PRINTOPTION_EXTRA_DOCUMENT")]
        public int PRINTOPTION_EXTRA_DOCUMENT { get; set; }

        /// <summary>
        /// The attachment is held as a string; this class neither decodes nor validates its
        /// content.
        /// </summary>
        [ConnectedField(typeof(AdkInvoice), nameof(AdkInvoice.Electronic_invoice_attachment))]
        [XmlElement(ElementName = "OOI_HEAD_ELECTRONIC_INVOICE_ATTACHMENT")]
        public string ELECTRONIC_INVOICE_ATTACHMENT { get; set; }
        /// <summary>
        /// This member and all that follow have no ConnectedField, so they are read and written
        /// with the XML but not paired with any Invoice member.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_AI_IMPORTED_XML_NAME")]
        public string AI_IMPORTED_XML_NAME { get; set; }
        /// <summary>
        /// Held as a string even though the other tax-reduction numbers are doubles, so its text is
        /// kept unparsed.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_TAX_REDUCTION_PROC")]
        public string TAX_REDUCTION_PROC { get; set; }
        /// <summary>
        /// A double, parsed with the invariant rules described for CURRENCY_RATE.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_TAX_REDUCTION_MAXAMOUNT")]
        public double TAX_REDUCTION_MAXAMOUNT { get; set; }
        /// <summary>
        /// Stored as given; nothing in this class computes it from CARGO_AMOUNT or CARGO_VAT_CODE.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_CARGO_CALCULATED_VAT")]
        public double CARGO_CALCULATED_VAT { get; set; }
        [XmlElement(ElementName = "OOI_HEAD_DISPATCH_FEE_CALCULATED_VAT")]
        public double DISPATCH_FEE_CALCULATED_VAT { get; set; }
        /// <summary>
        /// String properties hold the element text unparsed, so a value such as "12,50" is accepted
        /// here where a double property would make deserialization throw.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_SUM_ROW_CALCULATED_VAT")]
        public string SUM_ROW_CALCULATED_VAT { get; set; }
        /// <summary>
        /// Although paired by name with a float value, it is typed as string, so turning it into a
        /// number is left to whatever code reads the property.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_SUM_ROW_CALCULATED_VAT_FLOAT")]
        public string SUM_ROW_CALCULATED_VAT_FLOAT { get; set; }
        [XmlElement(ElementName = "OOI_HEAD_SUM_CALCULATED_VAT")]
        public string SUM_CALCULATED_VAT { get; set; }
        [XmlElement(ElementName = "OOI_HEAD_SUM_CALCULATED_VAT_FLOAT")]
        public string SUM_CALCULATED_VAT_FLOAT { get; set; }
        /// <summary>
        /// Also unparsed text; this class does not compute it from SUM_CALCULATED_VAT or
        /// SUM_ROW_CALCULATED_VAT.
        /// </summary>
        [XmlElement(ElementName = "OOI_HEAD_SUM_CALCULATED_VAT_DIFF")]
        public string SUM_CALCULATED_VAT_DIFF { get; set; }
    }
}
