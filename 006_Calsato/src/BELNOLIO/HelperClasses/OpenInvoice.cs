using System;

namespace BELNOLIO.HelperClasses
{
    /// <summary>
    /// An open (unpaid) customer invoice as the reminder and collection files take it: the
    /// customer's invoice address, the contact's address (the C fields), amounts and the invoice
    /// it credits or is credited by.
    /// </summary>
    public class OpenInvoice
    {
        public long InvoiceNo { get; set; }
        public DateTime InvoiceDate { get; set; }
        public DateTime DueDate { get; set; }
        public string OCR { get; set; }
        public double Total { get; set; }
        public double Balance { get; set; }
        public bool DemandFee { get; set; }
        public string CreditInvoiceNbr { get; set; }
        public string OriginalInvoice { get; set; }

        public string CustomerNumber { get; set; }
        public string CustomerName { get; set; }
        public string Mailing_address1 { get; set; }
        public string Mailing_address2 { get; set; }
        public string Zipcode { get; set; }
        public string City { get; set; }
        public string Code_of_country { get; set; }
        public string Country { get; set; }
        public string OrgNo { get; set; }
        public string VatNo { get; set; }

        public string CCustomerName { get; set; }
        public string CMailing_address1 { get; set; }
        public string CMailing_address2 { get; set; }
        public string CZipcode { get; set; }
        public string CCity { get; set; }
        public string CCode_of_country { get; set; }
        public string CCountry { get; set; }
    }
}
