using System;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Customer payment. A payment is added with AddRecord on a fresh or reset struct; the
    /// accounting program books it against the invoice named by Invoice_number.
    /// </summary>
    public class CustomerPayment : AdkModel
    {
        public CustomerPayment() : base(AdkTables.CustomerPayments)
        {
        }

        [Description("Fakturanummer")]
        public long Invoice_number
        { // 0
            get { return AsLong(0); }
            set { SetAsDouble(0, value); }
        }

        [Description("Betalningsdatum")]
        public DateTime Date
        { // 1
            get { return AsDateTime(1); }
            set { SetAsDate(1, value); }
        }

        [Description("Betalningssätt")]
        public string Payment_code
        { // 2
            get { return AsString(2); }
            set { SetAsString(2, value); }
        }

        [Description("Belopp")]
        public double Amount
        { // 3
            get { return AsDouble(3); }
            set { SetAsDouble(3, value); }
        }

        [Description("Belopp i valuta")]
        public double Amount_currency
        { // 4
            get { return AsDouble(4); }
            set { SetAsDouble(4, value); }
        }
    }
}
