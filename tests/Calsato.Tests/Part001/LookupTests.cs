/*
 * Checks that every lookup list and helper reads its register from the in-memory company that
 * AdkCompany builds, and returns the entries in key order. Each table is seeded with "B2" ahead of
 * "A1", so a list that only echoed file order would fail. One dictionary maps a label to a lambda
 * per register, and the loop checks them all against the same expected order. A few single-key
 * lookups then check that absent keys are dropped and that a date is matched to the booking year
 * holding it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using BeltaVex.Extensions;
using BeltaVex.Helpers;
using Xunit;
using static Calsato.Tests.Part001.AdkCompany;

namespace Calsato.Tests.Part001
{
    /// <summary>
    /// xUnit runs tests in the same collection one at a time, so the ADK tests never share the
    /// company state at once.
    /// </summary>
    [Collection("ADK")]
    public class LookupTests
    {
        /// <summary>
        /// Minimal customer cache model that keeps only the customer number; the DataRow overload
        /// does nothing, so only the ADK-record path can fill it.
        /// </summary>
        class Cust : ICustomerCacheModel
        {
            public string No;
            public void CreateFrom(Customer model) => No = model.Customer_number;
            public void CreateFrom(DataRow dataRow) { }
        }

        /// <summary>
        /// Reads field 0, which the supplier table below declares as its C10 key column.
        /// </summary>
        class Sup : ISupplierCacheModel
        {
            public string No;
            public void CreateFrom(Supplier model) => No = model.AsString(0);
            public void CreateFrom(DataRow dataRow) { }
        }

        /// <summary>
        /// Returns the keys in the dictionary's own enumeration order, so the order check below
        /// tests the order ToDictCode built them in.
        /// </summary>
        static IEnumerable<string> Keys<T>(Dictionary<string, T> d) => d.Keys;

        // Each register holds "B2" before "A1" in the file (contacts: those of customer K1 in file order);
        // every list comes back in key order.
        [Fact]
        public void Lookup_lists_read_every_register()
        {
            // Profit centres and article names put their key in column 1, not 0, so each list must
            // read its own code column. Contacts hold Ada (A1, K1), Adam (X, K2) and Berit (B2,
            // K1); filtering on K1 leaves A1 and B2.
            using (var c = new AdkCompany(
                T(AdkTables.Countries, "0:C3 1:C30 2:C2", "B2|Bland|BB", "A1|Aland|AA"),
                T(AdkTables.Currencies, "0:C3 1:D 2:D 3:C3 4:T", "B2|1|10|BBB|", "A1|1|11|AAA|"),
                T(AdkTables.Languages, "0:C2 1:C30 2:B", "B2|Bspråk|1", "A1|Aspråk|0"),
                T(AdkTables.Units, "0:C3 1:C30 2:D 3:C3", "B2|Bit|0|BBB", "A1|Ask|0|AAA"),
                T(AdkTables.ProfitCentres, "0:C2 1:C6 2:C30", "1|B2|Bst", "0|A1|Ast"),
                T(AdkTables.Projects, "0:C6 1:C30 2:B", "B2|Bpr|0", "A1|Apr|0"),
                T(AdkTables.Seller, "0:C6 1:C30 2:B 3:B", "B2|Bo|1|0", "A1|Anna|1|0"),
                T(AdkTables.TermsOfDelivery, "0:C3 1:C30", "B2|Fritt", "A1|Ex works"),
                T(AdkTables.TermsOfPayment, "0:C3 1:C30", "B2|30 dagar", "A1|10 dagar"),
                T(AdkTables.WayOfDelivery, "0:C3 1:C30", "B2|Bil", "A1|Post"),
                T(AdkTables.VerificationsSeries, "0:C2 1:C30 2:B", "B2|Bank|1", "A1|Allmän|1"),
                T(AdkTables.VerificateYears, "0:C2 1:T 2:T", "B2|2025-01-01 00:00:00|2025-12-31 00:00:00", "A1|2024-01-01 00:00:00|2024-12-31 00:00:00"),
                T(AdkTables.ArticleGroup, "0:C6 1:C30", "B2|Bultar", "A1|Muttrar"),
                T(AdkTables.Speditor, "0:C6 1:C30 2:C20", "B2|Bud|", "A1|Åkare|"),
                T(AdkTables.Accounts, "0:C6 1:C30 2:B 3:D", "B2|Bank|1|0", "A1|Kassa|1|0"),
                T(AdkTables.Customer, "0:C10 1:C30 2:C30 3:C30 4:C10 5:C30 6:C30 7:C3 8:C15 9:C20", "B2|Bo AB", "A1|Acme AB"),
                T(AdkTables.Supplier, "0:C10 1:B", "B2|0", "A1|0"),
                T(AdkTables.Contact, "0:D 1:C30 2:C10 3:C10 4:C30 5:C30 6:C10 7:C30 8:C3 9:C20 10:C20 11:C20 12:C60",
                    "1|Ada|A1|K1", "2|Adam|X|K2", "3|Berit|B2|K1"),
                T(AdkTables.ArticleNames, "0:C2 1:C20 2:C30 3:C30 4:T", "EN|B2|Bolt||", "EN|A1|Nut||")))
            {
                // Each list is a lambda, so it is read inside the assertion while the company is
                // still open.
                var lists = new Dictionary<string, Func<IEnumerable<string>>>
                {
                    ["countries"] = () => Keys(new Country().ToDictCode()),
                    ["currencies"] = () => Keys(new Currency().ToDictCode()),
                    ["languages"] = () => Keys(new Language().ToDictCode()),
                    ["units"] = () => Keys(new Unit().ToDictCode()),
                    ["profit centres"] = () => Keys(new ProfitCentre().ToDictCode()),
                    ["projects"] = () => Keys(new Project().ToDictCode()),
                    ["sellers"] = () => Keys(new Seller().ToDictCode()),
                    ["terms of delivery"] = () => Keys(new TermsOfDelivery().ToDictCode()),
                    ["terms of payment"] = () => Keys(new TermsOfPayment().ToDictCode()),
                    ["ways of delivery"] = () => Keys(new WayOfDelivery().ToDictCode()),
                    ["voucher series"] = () => Keys(VerificationHelperExtension.ToDictCode(new VerificateSeries())),
                    ["booking years"] = () => Keys(new BookingYear().ToDictCode()),
                    ["article groups"] = () => Keys(new ArticleGroup().ToDictCode()),
                    ["dispatchers"] = () => Keys(new Dispatcher().ToDictCode()),
                    ["accounts"] = () => AccountHelper<AccountBalance>.GetAll().Select(a => a.AccountNo),
                    ["customers"] = () => CustomerHelper<Cust>.GetAll().Select(x => x.No),
                    ["suppliers"] = () => SupplierHelper<Sup>.GetAll().Select(x => x.No),
                    ["contacts"] = () => ContactHelper<ContactLMSimple>.GetContactsFor("K1").Select(x => x.Sign),
                    ["article names"] = () => new ArticleNames().GetAll().Select(x => x.ArticleNo),
                };
                // On failure, the list is read a second time to build the message naming the
                // register and what it returned.
                foreach (var l in lists)
                    Assert.True(new[] { "A1", "B2" }.SequenceEqual(l.Value()), l.Key + ": " + string.Join(",", l.Value()));

                // Asking for B2 and the absent C3 yields only B2; a missing key is skipped, not
                // returned empty.
                Assert.Equal(new[] { "B2" }, CustomerHelper<Cust>.Get(new[] { "B2", "C3" }).Select(x => x.No));
                Assert.Equal("Kassa", AccountHelper<AccountBalance>.Get("A1").Name);
                Assert.Equal(new[] { "Nut" }, ArticleNameHelper<ArticleNameLM>.Get(new[] { "A1" }).Select(x => x.Name));
                // 2024-05-01 lies inside A1's range 2024-01-01..2024-12-31, not B2's 2025 range.
                Assert.Equal("A1", AdkHelper.GetBookingYear(new DateTime(2024, 5, 1)));
            }
        }
    }
}
