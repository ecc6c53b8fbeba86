/*
 * DeserializeFile turns one customer payments file into an Import_CustomerPaymentModel through
 * XmlSerializer, which fills Customerpayments with one AtKundInbetalningar per payment element. If
 * the customerpayments element is absent, Customerpayments stays the empty object from its
 * initializer rather than null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Calsato.Services.VismaExport
{
    /// <summary>
    /// A customer payments file: xmlimexport, then customerpayments, then atKundInbetalningar
    /// elements, all in the xmlimexport namespace PaymentFile reads. The key attribute has no
    /// namespace. Values are kept as text; PaymentController parses them.
    /// </summary>
    [XmlRoot(ElementName = "xmlimexport")]
    public class Import_CustomerPaymentModel
    {
        public const string XmlNamespace = "http://www.belnolio.se/xmlimexport/1.0";

        [XmlElement(ElementName = "customerpayments")]
        public Customerpayments Customerpayments { get; set; } = new Customerpayments();

        public static Import_CustomerPaymentModel DeserializeFile(string filename)
        {
            // The namespace given here becomes the default for every element, so the file's
            // elements must be in XmlNamespace or Deserialize fails at the root element;
            // unprefixed attributes such as key are not affected.
            XmlSerializer serializer = new XmlSerializer(typeof(Import_CustomerPaymentModel), XmlNamespace);

            using (var reader = new StreamReader(filename))
            {
                // The reader is disposed whether deserialization ends or throws, and a malformed
                // file surfaces as an InvalidOperationException.
                return (Import_CustomerPaymentModel)serializer.Deserialize(reader);
            }
        }
    }

    public class Customerpayments
    {
        [XmlElement(ElementName = "atKundInbetalningar")]
        public List<AtKundInbetalningar> AtKundInbetalningar { get; set; } = new List<AtKundInbetalningar>();
    }

    public class AtKundInbetalningar
    {
        [XmlAttribute(AttributeName = "key")]
        public string Key { get; set; }

        [XmlElement(ElementName = "CUSTOMERPAYMENT_INVOICE_NUMBER")]
        public string CUSTOMERPAYMENT_INVOICE_NUMBER { get; set; }

        [XmlElement(ElementName = "CUSTOMERPAYMENT_AMOUNT_CURRENCY")]
        public string CUSTOMERPAYMENT_AMOUNT_CURRENCY { get; set; }

        [XmlElement(ElementName = "CUSTOMERPAYMENT_DATE")]
        public string CUSTOMERPAYMENT_DATE { get; set; }

        [XmlElement(ElementName = "CUSTOMERPAYMENT_PAYMENT_CODE")]
        public string CUSTOMERPAYMENT_PAYMENT_CODE { get; set; }
    }
}
