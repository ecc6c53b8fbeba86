/*
 * Turns open invoices into XML export files, grouped by customer. CreateFrom maps an OpenInvoice
 * to an InvoiceModel, and Add collects these in Invoices. Finish or FinishInkassoModule then
 * groups Invoices by CustomerNumber into Customers, computes the remaining amounts, and drops
 * invoices and customers that end up with nothing to collect. Save or SaveInkassoModule must run
 * after that, because they walk Customers rather than Invoices and write only the selected
 * invoices. ReminderModel and InkassoModel pass the selected invoice numbers to HistoryController.
 * Export_CustomerInvoiceModel is a separate root type for XmlSerializer.
 */
using log4net;
using Calsato.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BELNOLIO.HelperClasses;
using BELNOLIO.Logging;
using System.Xml;
using System.Xml.Serialization;

namespace Calsato.Models
{
	public class ResultModel
	{
		/// <summary>
		/// Set when the model is constructed and written as the root "date" attribute. XAttribute
		/// formats a DateTime with XmlConvert, so this value does not depend on the current
		/// culture.
		/// </summary>
		public DateTime FileDate { get; set; } = DateTime.Now;
		/// <summary>
		/// Empty until Finish or FinishInkassoModule rebuilds it from Invoices, so a Save call made
		/// before either of them writes a root element with no invoices.
		/// </summary>
		public List<CustomerModel> Customers { get; set; } = new List<CustomerModel>();
		public List<InvoiceModel> Invoices { get; set; } = new List<InvoiceModel>();
		public string EndCustomerId { get; set; }


        public void Save(string filename)
		{
			// Gives every amount a "." separator and no grouping, whatever the current culture;
			// 1234.5 is written as "1234.50".
			System.Globalization.NumberFormatInfo numFormat = new System.Globalization.NumberFormatInfo();
			numFormat.NumberDecimalSeparator = ".";

			XDocument xDoc = new XDocument();
			xDoc.Add(new XElement("reminders",
					new XAttribute("date", FileDate),
					new XAttribute("customerId", EndCustomerId ?? string.Empty)
				));

			foreach (var cust in Customers)
			{
				// Unselected invoices stay in the model but are skipped, and the written ones
				// appear in ascending InvoiceNo order for each customer.
				foreach (var invoice in cust.Invoices.Where(x => x.IsSelected).OrderBy(w=>w.InvoiceNo))
				{
					// These blanks change the InvoiceModel itself, not just the output, so they
					// remain after saving. The comparisons are case-sensitive, so "Sweden" is
					// kept. CCountryPlain is not written by this method.
					if (invoice.CCountryPlain == "SWEDEN")
					{
						invoice.CCountryPlain = "";
					}
					else if (invoice.CCountryPlain == "SE")
					{
						invoice.CCountryPlain = "";
					}
					if (invoice.CountryPlain == "SWEDEN")
					{
						invoice.CountryPlain = "";
					}
					else if (invoice.CountryPlain == "SE")
					{						
						invoice.CountryPlain = "";
					}

					// Uses the same condition as Finish, State 0 or 1 with the flag set, but reads
					// ReminderFee again at save time. A profile change made between Finish and
					// Save therefore changes reminder_fee without changing
					// amount_calculated_remaining.
					if (invoice.DemandFeeBool && invoice.State < 2)
					{
						invoice.DemandFee = Globals.Instance.CurrentProfile.ReminderFee;
					}

					// orgno and vatno come from the customer's first invoice, so every invoice of
					// one customer gets the same values. First() cannot fail here, because the
					// loop is enumerating an invoice of this same list. The date fields use the
					// current culture's short date format. A null LastReminder gives an empty
					// last_reminder element.
					XElement invoiceElement = new XElement("invoice",
						new XElement("customerno", cust.CustomerNo ?? string.Empty),
						new XElement("orgno", cust.Invoices.First().OrgNo ?? string.Empty),
						new XElement("vatno", cust.Invoices.First().VatNo ?? string.Empty),
						new XElement("invoice_type", "F"),
						new XElement("ocr", invoice.OCR ?? string.Empty),
						new XElement("name", invoice.CustomerName ?? string.Empty),
						new XElement("address1", invoice.Address1 ?? string.Empty),
						new XElement("address2", invoice.Address2 ?? string.Empty),
						new XElement("city", invoice.City ?? string.Empty),
						new XElement("zip", invoice.Zip ?? string.Empty),
						new XElement("country", (invoice.CountryCode ?? string.Empty).ToUpper()),
						new XElement("countryplain", invoice.CountryPlain ?? string.Empty),
						new XElement("date", invoice.InvoiceDate.ToShortDateString()),
						new XElement("due_date", invoice.DueDate.ToShortDateString()),
						new XElement("last_reminder", invoice.LastReminder?.ToShortDateString()),
						new XElement("reminderstate", invoice.State),
						new XElement("amount_total", invoice.Total.ToString("0.00", numFormat)),
						new XElement("amount_remaining", invoice.Balance.ToString("0.00", numFormat)),
						new XElement("amount_credit", invoice.SumCreditBalance.ToString("0.00", numFormat)),
						new XElement("amount_calculated_remaining", invoice.CalcRemain.ToString("0.00", numFormat)),
						new XElement("reminder_fee", invoice.DemandFee.ToString("0.00", numFormat)),
						new XAttribute("customerid", cust.CustomerNo ?? string.Empty),
						new XAttribute("id", invoice.InvoiceNo)
						);

					// Added even when Credits is empty, so every invoice carries a credit_invoices
					// element, possibly with no children.
					XElement creditInvoicesElement = new XElement("credit_invoices");
					foreach (var credInv in invoice.Credits)
					{
						XElement credElement = new XElement("credit",
							new XElement("date", credInv.InvoiceDate.ToShortDateString()),
							new XElement("amount", credInv.Total.ToString("0.00", numFormat)),
							new XElement("remaining", credInv.Balance.ToString("0.00", numFormat)),
							new XAttribute("id", credInv.InvoiceNo)
							);
						creditInvoicesElement.Add(credElement);
					}
					invoiceElement.Add(creditInvoicesElement);
					xDoc.Root.Add(invoiceElement);
				}
			}
			xDoc.Save(filename);
		}
		/// <summary>
		/// Same output as Save, except that no reminder_fee element is written and DemandFee is not
		/// touched.
		/// </summary>
		public void SaveInkassoModule(string filename)
		{
			System.Globalization.NumberFormatInfo numFormat = new System.Globalization.NumberFormatInfo();
			numFormat.NumberDecimalSeparator = ".";

			XDocument xDoc = new XDocument();
			xDoc.Add(new XElement("reminders",
					new XAttribute("date", FileDate),
					new XAttribute("customerId", EndCustomerId ?? string.Empty)
				));

			foreach (var cust in Customers)
			{
				foreach (var invoice in cust.Invoices.Where(x => x.IsSelected).OrderBy(w => w.InvoiceNo))
				{
					if (invoice.CCountryPlain == "SWEDEN")
					{
						invoice.CCountryPlain = "";
					}
					else if (invoice.CCountryPlain == "SE")
					{
						invoice.CCountryPlain = "";
					}
					if (invoice.CountryPlain == "SWEDEN")
					{
						invoice.CountryPlain = "";
					}
					else if (invoice.CountryPlain == "SE")
					{
						invoice.CountryPlain = "";
					}

					XElement invoiceElement = new XElement("invoice",
						new XElement("customerno", cust.CustomerNo ?? string.Empty),
						new XElement("orgno", cust.Invoices.First().OrgNo ?? string.Empty),
						new XElement("vatno", cust.Invoices.First().VatNo ?? string.Empty),
						new XElement("invoice_type", "F"),
						new XElement("ocr", invoice.OCR ?? string.Empty),
						new XElement("name", invoice.CustomerName ?? string.Empty),
						new XElement("address1", invoice.Address1 ?? string.Empty),
						new XElement("address2", invoice.Address2 ?? string.Empty),
						new XElement("city", invoice.City ?? string.Empty),
						new XElement("zip", invoice.Zip ?? string.Empty),
						new XElement("country", (invoice.CountryCode ?? string.Empty).ToUpper()),
						new XElement("countryplain", invoice.CountryPlain ?? string.Empty),
						new XElement("date", invoice.InvoiceDate.ToShortDateString()),
						new XElement("due_date", invoice.DueDate.ToShortDateString()),
						new XElement("last_reminder", invoice.LastReminder?.ToShortDateString()),
						new XElement("reminderstate", invoice.State),
						new XElement("amount_total", invoice.Total.ToString("0.00", numFormat)),
						new XElement("amount_remaining", invoice.Balance.ToString("0.00", numFormat)),
						new XElement("amount_credit", invoice.SumCreditBalance.ToString("0.00", numFormat)),
						new XElement("amount_calculated_remaining", invoice.CalcRemain.ToString("0.00", numFormat)),
						new XAttribute("customerid", cust.CustomerNo ?? string.Empty),
						new XAttribute("id", invoice.InvoiceNo)
						);

					XElement creditInvoicesElement = new XElement("credit_invoices");
					foreach (var credInv in invoice.Credits)
					{
						XElement credElement = new XElement("credit",
							new XElement("date", credInv.InvoiceDate.ToShortDateString()),
							new XElement("amount", credInv.Total.ToString("0.00", numFormat)),
							new XElement("remaining", credInv.Balance.ToString("0.00", numFormat)),
							new XAttribute("id", credInv.InvoiceNo)
							);
						creditInvoicesElement.Add(credElement);
					}
					invoiceElement.Add(creditInvoicesElement);
					xDoc.Root.Add(invoiceElement);
				}
			}
			xDoc.Save(filename);
		}
		/// <summary>
		/// Credits, State, LastReminder and IsSelected are not set here, so they start as an empty
		/// list, 0, null and false. The source DemandFee flag goes into DemandFeeBool, and the
		/// DemandFee amount stays 0 until Finish sets it.
		/// </summary>
		internal static InvoiceModel CreateFrom(OpenInvoice invoice)
		{
			return new InvoiceModel()
			{
				DueDate = invoice.DueDate,
				InvoiceDate = invoice.InvoiceDate,
				CCustomerName = invoice.CCustomerName,
				CAddress1 = invoice.CMailing_address1,
				CAddress2 = invoice.CMailing_address2,
				CCity = invoice.CCity,
				CZip = invoice.CZipcode,
				CCountryCode = invoice.CCode_of_country,
				CCountryPlain = invoice.CCountry,

				CustomerName = invoice.CustomerName,
				Address1 = invoice.Mailing_address1,
				Address2 = invoice.Mailing_address2,
				City = invoice.City,
				Zip = invoice.Zipcode,
				CountryCode = invoice.Code_of_country,
				CountryPlain = invoice.Country,
				InvoiceNo = invoice.InvoiceNo,
				OCR = invoice.OCR,
				Balance = invoice.Balance,
				Total = invoice.Total,
				VatNo = invoice.VatNo,
				OrgNo = invoice.OrgNo,
				CustomerNumber = invoice.CustomerNumber,
				DemandFeeBool = invoice.DemandFee,
				CreditInvoiceNr = invoice.CreditInvoiceNbr,
				OrgInvoiceNr = invoice.OriginalInvoice
			};
		}

		/// <summary>
		/// Appends without checking for duplicates. A repeated invoice is grouped, summed and
		/// written twice.
		/// </summary>
		public virtual void Add(InvoiceModel inv)
		{
			Invoices.Add(inv);
		}

		/// <summary>
		/// Replaces Customers completely on each call, and the groups keep the order in which each
		/// CustomerNumber first appears. Example: Balance 500, credits with Balance -200, fee 60,
		/// State 1 and DemandFeeBool true give SumCreditBalance -200, then 300 &gt; 0, so
		/// CalcRemain is 360. With Balance 100 and a credit of -100 the sum is 0, no fee is added,
		/// CalcRemain is 0, and the invoice is removed.
		/// </summary>
		public virtual void Finish()
		{
			Customers = Invoices.GroupBy(q => q.CustomerNumber).Select(g => new CustomerModel()
			{
				CustomerNo = g.Key,
				Invoices = g.ToList()
			}).ToList();

			foreach (var cust in Customers)
			{
				foreach (var inv in cust.Invoices)
				{					
					inv.SumCreditBalance = inv.Credits.Sum(q => q.Balance);

					if (inv.DemandFeeBool && inv.State < 2)
					{
						inv.DemandFee = Globals.Instance.CurrentProfile.ReminderFee;

						// The fee is only added when something is still owed, so a fully credited
						// invoice is not kept alive by its fee alone.
						if (inv.Balance + inv.SumCreditBalance > 0)
						{
							inv.CalcRemain = inv.Balance + inv.SumCreditBalance + inv.DemandFee;
						}
						else
						{
							inv.CalcRemain = inv.Balance + inv.SumCreditBalance;
						}
					}
					else
					{
						inv.CalcRemain = inv.Balance + inv.SumCreditBalance;
					}
				}
				// ToArray takes a copy so that removing items does not change the list being
				// enumerated. Each removed invoice also leaves Invoices, so the Update methods of
				// the derived classes never see it.
				var invList = cust.Invoices.Where(w => w.CalcRemain <= 0).ToArray();
				foreach (var invrem in invList)
				{
					LogController.Instance.ItemWarning($"Exkluderar faktura {invrem.InvoiceNo} pga krediteringar ");
					cust.Invoices.Remove(invrem);
					Invoices.Remove(invrem);
				}

				// Computed after the removals, so it adds up only the positive CalcRemain values
				// that remain.
				cust.CustomerSum = cust.Invoices.Sum(q => q.CalcRemain);
			}
			// A customer can be emptied by the previous step. Removing it keeps Save from writing
			// a customer that has no invoices.
			var custlist = Customers.Where(w => w.Invoices.Count() == 0).ToArray();
			foreach (var customerrem in custlist)
			{
				Customers.Remove(customerrem);
			}

		}

		/// <summary>
		/// Same grouping and removal as Finish, but CalcRemain never includes a fee and DemandFee
		/// keeps whatever value it already had. This method is not virtual, so the subclasses
		/// cannot change it.
		/// </summary>
		public void FinishInkassoModule()
		{
			Customers = Invoices.GroupBy(q => q.CustomerNumber).Select(g => new CustomerModel()
			{
				CustomerNo = g.Key,
				Invoices = g.ToList()
			}).ToList();

			foreach (var cust in Customers)
			{
				foreach (var inv in cust.Invoices)
				{					
					inv.SumCreditBalance = inv.Credits.Sum(q => q.Balance);
					inv.CalcRemain = inv.Balance + inv.SumCreditBalance;			
				}
				var invList = cust.Invoices.Where(w => w.CalcRemain <= 0).ToArray();
				foreach (var invrem in invList)
				{
					LogController.Instance.ItemWarning($"Exkluderar faktura {invrem.InvoiceNo} pga krediteringar ");
					cust.Invoices.Remove(invrem);
					Invoices.Remove(invrem);
				}

				cust.CustomerSum = cust.Invoices.Sum(q => q.CalcRemain);
			}
			var custlist = Customers.Where(w => w.Invoices.Count() == 0).ToArray();
			foreach (var customerrem in custlist)
			{
				Customers.Remove(customerrem);
			}

		}

	}

	public class ReminderModel : ResultModel
	{
		public override void Add(InvoiceModel result)
		{
			base.Add(result);
		}

		public override void Finish()
		{
			base.Finish();
		}

		internal void UpdateReminders()
		{
			// Sends only invoices that are both selected and still in Invoices after Finish. The
			// date has no time part.
			HistoryController.AddAll(Invoices.Where(x => x.IsSelected).Select(q => q.InvoiceNo).ToArray(), DateTime.Now.Date);
		}
	}

	public class InkassoModel : ResultModel
	{
		public override void Add(InvoiceModel result)
		{
			base.Add(result);
		}

		public override void Finish()
		{
			base.Finish();
		}

		internal void UpdateInkasso()
		{
			// Same selection as UpdateReminders, with today's date and no time part.
			HistoryController.SetAsInkasso(Invoices.Where(x => x.IsSelected).Select(q => q.InvoiceNo).ToArray(), DateTime.Now.Date);
		}
		internal void UpdateInkassoModule()
		{
			// Unlike UpdateInkasso, this passes DateTime.Now with its time part.
			HistoryController.SetAsInkassoModule(Invoices.Where(x => x.IsSelected).Select(q => q.InvoiceNo).ToArray(), DateTime.Now);
		}
	}

	public class CustomerModel
	{
		public string CustomerNo { get; set; }
		/// <summary>
		/// Set by Finish or FinishInkassoModule as the sum of CalcRemain over the customer's
		/// remaining invoices. It is 0 until then.
		/// </summary>
		public double CustomerSum { get; set; }
		public List<InvoiceModel> Invoices { get; set; } = new List<InvoiceModel>();

	}

	public class InvoiceModel
	{
		/// <summary>
		/// The C-prefixed fields are filled by CreateFrom from the OpenInvoice fields with the same
		/// C prefix, separately from the unprefixed name and address fields. Save only writes the
		/// unprefixed ones.
		/// </summary>
		public string CCustomerName { get; set; }
		public string CAddress1 { get; set; }
		public string CAddress2 { get; set; }
		public string CZip { get; set; }
		public string CCity { get; set; }
		public string CCountryCode { get; set; }
		public string CCountryPlain { get; set; }

		public string CustomerNumber { get; set; }
		public string CustomerName { get; set; }
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string Zip { get; set; }
		public string City { get; set; }
		public string CountryCode { get; set; }
		public string CountryPlain { get; set; }
		public long InvoiceNo { get; set; }
		public DateTime InvoiceDate { get; set; }
		public DateTime DueDate { get; set; }

		public DateTime? LastReminder { get; set; }
		public int State { get; set; }

		public double Total { get; set; }
		public double Balance { get; set; }
		/// <summary>
		/// Balance plus the summed credit balances, plus DemandFee where Finish adds it. It is only
		/// valid after Finish or FinishInkassoModule.
		/// </summary>
		public double CalcRemain { get; set; }
		public double SumCreditBalance { get; set; }
		/// <summary>
		/// Summed by their Balance into SumCreditBalance. Each entry is written as a credit element
		/// with its date, Total and Balance.
		/// </summary>
		public List<InvoiceModel> Credits { get; set; } = new List<InvoiceModel>();
		public bool IsSelected { get; set; } = false;
		/// <summary>
		/// The setter is internal, so only code in this assembly can set it, as CreateFrom does.
		/// </summary>
		public string OrgNo { get; internal set; }
		public string VatNo { get; internal set; }
		public string OCR { get; set; }
		public bool DemandFeeBool { get; set; }
		public double DemandFee { get; set; }
		public string CreditInvoiceNr { get; set; }
		public string OrgInvoiceNr { get; set; }

	}
	/// <summary>
	/// The string properties default to empty rather than null. XmlSerializer omits a null string
	/// element, so each of them is written as an empty element.
	/// </summary>
	[XmlRoot(ElementName = "xmlimexport")]
	public class Export_CustomerInvoiceModel
	{


		[XmlElement(ElementName = "companydata")]
		public string Companydata { get; set; } = string.Empty;

		[XmlElement(ElementName = "articles")]
		public string Articles { get; set; } = string.Empty;

		[XmlElement(ElementName = "customers")]
		public string Customers { get; set; } = string.Empty;

		[XmlElement(ElementName = "suppliers")]
		public string Suppliers { get; set; } = string.Empty;

		[XmlElement(ElementName = "orders")]
		public string Orders { get; set; } = string.Empty;

		[XmlElement(ElementName = "bests")]
		public string Bests { get; set; } = string.Empty;

		[XmlElement(ElementName = "invoices")]
		public Invoices Invoices { get; set; } = new Invoices();

		[XmlElement(ElementName = "supplierinvoices")]
		public string Supplierinvoices { get; set; } = string.Empty;

		[XmlElement(ElementName = "pricelists")]
		public string Pricelists { get; set; } = string.Empty;

		[XmlElement(ElementName = "parcels")]
		public string Parcels { get; set; } = string.Empty;

		[XmlElement(ElementName = "purchaseprices")]
		public string Purchaseprices { get; set; } = string.Empty;

		[XmlElement(ElementName = "offers")]
		public string Offers { get; set; } = string.Empty;

		[XmlElement(ElementName = "accounts")]
		public string Accounts { get; set; } = string.Empty;

		[XmlElement(ElementName = "profitcentres")]
		public string Profitcentres { get; set; } = string.Empty;

		[XmlElement(ElementName = "projects")]
		public string Projects { get; set; } = string.Empty;

		[XmlElement(ElementName = "contacts")]
		public string Contacts { get; set; } = string.Empty;

		/// <summary>
		/// Serializes the model argument, not this instance. StreamWriter replaces any existing
		/// file at filename. Any exception is logged and not rethrown, so the caller gets no sign
		/// that the file was not written.
		/// </summary>
		public void SerializeInvoices(Export_CustomerInvoiceModel model, string filename)
		{
			try
			{

				XmlSerializer serializer = new XmlSerializer(typeof(Export_CustomerInvoiceModel));

				using (TextWriter writer = new StreamWriter(filename))
				{
					serializer.Serialize(writer, model);
				}
			}
			catch (Exception ex)
			{
				LogController.Instance.ItemError("Misslyckades att skapa xml fil med fakturor från filen:" + filename + " fel: " + ex.Message, ex);
			}
		}
	}


}
