using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Calsato.Tests.Part006_Payments
{
    /// <summary>
    /// Writes and reads the ADK stand-in's company file (AdkStub.xml, format in stubs/AdkNet4Wrapper/Api.cs):
    /// invoices (db 6: 0 number, 5 not done, 6 printed, 7 cancelled, 8 date) and customer payments
    /// (db 62: 0 invoice, 1 date, 2 payment code, 3 amount, 4 amount in currency).
    /// </summary>
    internal static class AdkCompany
    {
        public class InvoiceRecord { public long No; public bool NotDone, Printed, Cancelled; public DateTime Date; }
        public class PaymentRecord { public long InvoiceNo; public DateTime Date; public string PaymentCode; public double Amount; }

        private static string B(bool b) => b ? "1" : "0";

        public static void Create(string folder, params InvoiceRecord[] invoices)
        {
            new XElement("company",
                new XElement("table", new XAttribute("db", 6), new XAttribute("fields", "0:D 5:B 6:B 7:B 8:T"),
                    invoices.Select(i => new XElement("r", new XAttribute("f0", i.No), new XAttribute("f5", B(i.NotDone)),
                        new XAttribute("f6", B(i.Printed)), new XAttribute("f7", B(i.Cancelled)),
                        new XAttribute("f8", i.Date.ToString("yyyy-MM-dd HH:mm:ss"))))),
                new XElement("table", new XAttribute("db", 62), new XAttribute("fields", "0:D 1:T 2:C10 3:D 4:D")))
                .Save(Path.Combine(folder, "AdkStub.xml"));
        }

        public static List<PaymentRecord> ReadPayments(string folder)
        {
            var inv = CultureInfo.InvariantCulture;
            return XDocument.Load(Path.Combine(folder, "AdkStub.xml")).Root.Elements("table")
                .Single(t => (string)t.Attribute("db") == "62").Elements("r")
                .Select(r => new PaymentRecord
                {
                    InvoiceNo = (long)double.Parse((string)r.Attribute("f0"), inv),
                    Date = DateTime.ParseExact((string)r.Attribute("f1"), "yyyy-MM-dd HH:mm:ss", inv),
                    PaymentCode = (string)r.Attribute("f2"),
                    Amount = double.Parse((string)r.Attribute("f3"), inv),
                }).ToList();
        }
    }
}
