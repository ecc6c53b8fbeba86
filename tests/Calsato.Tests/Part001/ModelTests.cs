/*
 * Round-trips ADK model classes through tables seeded by AdkCompany. Each test writes through a
 * model, reads back with a fresh instance, and checks both the fields and what the table stores.
 * Some tests cover plain records and lookups: articles, price lists and price rows, discount
 * agreements, customer article numbers and delivery addresses. Others cover heads that carry child
 * rows, orders and packages, where the rows must be stored before the head record is added or
 * updated.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using BELNOLIO.Helpers;
using BeltaVex.Helpers;
using Xunit;
using static AdkNet4Wrapper.Api;
using static Calsato.Tests.Part001.AdkCompany;

namespace Calsato.Tests.Part001
{
    [Collection("ADK")]
    public class ModelTests
    {
        [Fact]
        public void Article_is_added_found_and_updated()
        {
            // The test expects field 75 to get the write time and field 76, declared with a
            // lowercase type, to report read-only.
            using (var c = new AdkCompany(With(T(AdkTables.Article, "0:C20 1:C30 75:T 76:c10", "B2|Mutter||"), "ts", "75")))
            {
                // The article is disposed right after AddRecord, so the checks below come from a
                // fresh instance that can only see what was stored.
                using (var a = new Article { Number = "A1", Name = "Bult" })
                    a.AddRecord();
                using (var a = new Article())
                {
                    Assert.True(a.Get("A1"));
                    Assert.Equal("Bult", a.Name);
                    Assert.False(a.IsReadOnly(1));
                    Assert.True(a.IsReadOnly(76));
                    Assert.True(a.AsTimeStamp(75) > DateTime.Now.AddMinutes(-1));
                    a.Name = "Skruv";
                    a.UpdateRecord();
                    // A key that is not there returns false; this runs after UpdateRecord, so the
                    // update already stands.
                    Assert.False(a.Get("C3"));
                }
                // The stored names show the update replaced "Bult" instead of adding a row beside
                // it.
                Assert.Equal(new[] { "Mutter", "Skruv" }, c.Stored(AdkTables.Article, 1));
                // Name is a C30 field, so a 31-character value is rejected by the setter itself.
                Assert.Contains("String length is greater than fieldlength", Assert.ThrowsAny<Exception>(() => new Article().Name = new string('x', 31)).Message);
            }
        }

        [Fact]
        public void Prices_come_from_price_lists_and_rows()
        {
            // Customer K1 is on list 2, which has A1 at 80 from quantity 0 and at 70 from quantity
            // 10. List 1 prices A1 at 100. A1 carries VAT code 1, which the vat element maps to 25
            // percent.
            using (var c = new AdkCompany(
                T(AdkTables.PriceLists, "0:C3 1:C30 2:C3 3:B 4:C2 5:C60", "2|Återförsäljare|SEK|0|SV|", "1|Grundpris|SEK|1|SV|"),
                T(AdkTables.PriceDetails, "0:C3 1:C20 2:D 3:D:PRIS 4:B", "1|A1|0|100|1", "2|A1|0|80|0", "2|A1|10|70|0"),
                T(AdkTables.Customer, "0:C10 1:C30 2:C3:PRISL", "K1|Kund|2"),
                T(AdkTables.Article, "0:C20 1:C30 2:C1:MOMSKOD", "A1|Bult|1"),
                new XElement("vat", new XAttribute("code", "1"), new XAttribute("percent", "25"))))
            {
                // Code 9 does not exist, so only list 2's text comes back.
                Assert.Equal(new[] { "Återförsäljare" }, PricelistHelper<PricelistLM>.Get(new[] { "2", "9" }).Select(p => p.Text));
                using (var p = new PriceList())
                    Assert.Equal(new[] { "1", "2" }, PricelistHelper<PricelistLM>.Get(p).Select(l => l.Code));
                using (var p = new PriceItem())
                {
                    // The first A1 row on list 2 is the quantity-0 row, hence 80; list 3 has no
                    // rows at all.
                    Assert.True(p.MatchOnArtNoAndPriceList("A1", "2"));
                    Assert.Equal(80, p.Price);
                    Assert.False(p.MatchOnArtNoAndPriceList("A1", "3"));
                }
                using (var p = new PriceItem())
                {
                    // Finds the quantity-10 row on list 2 and reprices it from 70 to 65; quantity
                    // 5 has no row of its own, so that search fails.
                    Assert.True(p.AdkNavFind("A1", "2", "10", true));
                    p.Price = 65;
                    p.UpdateRecord();
                    Assert.False(p.AdkNavFind("A1", "2", "5", true));
                }
                // K1 is on list 2, and its base row is 80.
                Assert.Equal(80, AdkHelper.AdkGetPrice("K1", "A1"));
                // A quantity of 12 reaches the tier starting at 10, which now holds 65 after the
                // update above.
                Assert.Equal(65, AdkUtils.GetPrice("A1", "K1", 12));
                // An unknown customer gives null, not zero.
                Assert.Null(AdkHelper.AdkGetPrice("K9", "A1"));
                Assert.Equal(25, AdkHelper.AdkGetVatpercentOnArticle("A1"));
            }
        }

        [Fact]
        public void Discount_agreements_and_their_rows()
        {
            // R1's fields give price list "2" in column 2 and row discount 10 in column 4; R2 is
            // listed first to test the lookup by key.
            using (var c = new AdkCompany(
                T(AdkTables.DiscountAgreement, "0:C10 1:C30 2:C3 3:D 4:D", "R2|Annan|1|0|1", "R1|Rabatt|2|5|10"),
                T(AdkTables.CustomerDiscountRow, "0:D 1:C10 2:B 3:C5 4:C20 5:C3 6:D", "1|R1|0||A1|2|15", "2|R9|0||A1|2|1", "3|R1|1|GR||2|7")))
            {
                using (var d = new DiscountAgreement())
                {
                    Assert.True(d.Get("R1"));
                    Assert.Equal(10, d.Rowdiscount);
                    Assert.Equal("2", d.Pricelist);
                }
                // The sort order must be set before Get so that R1's two rows sit next to each
                // other. The last AdkNavNext fails even though the R9 row remains, so the walk
                // stays on R1.
                using (var r = new CustomerDiscountRow { AdkSortOrder = ADK_SORT_ORDER.RABATTKUND_ASC })
                {
                    Assert.True(r.Get("R1"));
                    Assert.Equal(15, r.Rowdiscount);
                    Assert.True(r.AdkNavNext());
                    Assert.True(r.ArticleGroupDiscount);
                    Assert.Equal("GR", r.ArticleGroup);
                    Assert.False(r.AdkNavNext());
                }
            }
        }

        [Fact]
        public void Customer_article_numbers_are_stored_and_found()
        {
            // The existing K2 row shows that Get("A1") matches the article number column, since A1
            // is not its customer.
            using (var c = new AdkCompany(T(AdkTables.Customer_Article, "0:C10 1:C20 2:C20", "K2|B2|X-9")))
            {
                using (var m = new Customer_Article { CustomerNumber = "K1", ArticleNumber = "A1", Customers_ArticleNumber = "KA-1" })
                    m.AddRecord();
                using (var m = new Customer_Article())
                {
                    Assert.True(m.Get("A1"));
                    Assert.Equal("KA-1", m.Customers_ArticleNumber);
                    Assert.Equal("K1", m.CustomerNumber);
                }
            }
        }

        [Fact]
        public void Delivery_address_is_found_by_customer_and_name()
        {
            // Addresses are keyed by customer plus name; a wrong name or a wrong customer both
            // fail.
            using (var c = new AdkCompany(T(AdkTables.DeliveryAdress, "0:C10 1:C30 2:C30 6:C30 8:C13",
                "K1|Kontor|Gatan 1|Sverige|7300000000001", "K1|Lager|Vägen 2|Norge|7300000000002")))
            using (var d = new DeliveryAddress())
            {
                Assert.True(d.FindDeliveryAddress("K1", "Lager"));
                Assert.Equal("Vägen 2", d.Delivery_address);
                Assert.False(d.FindDeliveryAddress("K1", "Garage"));
                Assert.False(d.FindDeliveryAddress("K2", "Kontor"));
            }
            // The SQL row form reads the country from its own column, not the GLN one.
            var t = new DataTable();
            // Rows.Add fills by position, so the values below must follow this column order
            // exactly.
            foreach (var col in "kundnr levnamn levadr levadr2 leveanloc levbesoek levpostnr levort levlandkod levland levtel levtel2 levtel3 levfax levadrid".Split(' '))
                t.Columns.Add(col);
            var row = t.Rows.Add("K1", "Lager", "", "", "7300000000002", "", "", "", "NO", "Norge", "", "", "", "", "4");
            var lm = new DeliveryAddressLM(row);
            Assert.Equal("Norge", lm.Country);
            Assert.Equal("7300000000002", lm.Eanloc);
        }

        // Data structs the ADK stand-in holds (those not yet deleted).
        static int LiveStructs() => ((System.Collections.IDictionary)typeof(AdkNet4Wrapper.Api)
            .GetField("datas", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Count;

        [Fact]
        public void Order_rows_are_stored_and_read_into_a_table()
        {
            // The test expects field 104 to follow the stored row count, as the 1 at the end shows
            // after one of two rows is deleted.
            using (var c = new AdkCompany(With(T(AdkTables.Order, "0:D 103:D 104:D"), "rows", "3:103:104"), T(AdkTables.Orderrows, "0:D 1:C20")))
            {
                using (var o = new Order { Document_number = 7 })
                {
                    // Creates two row structs; LoadRow(1) selects the second one, so only that row
                    // gets "B2".
                    var rows = o.CreateRows(2, typeof(AdkHelper));
                    rows.LoadRow(1);
                    rows.SetAsString(1, "B2");
                    // Rows are stored into the head before AddRecord, so they are written with it.
                    o.StoreRows(rows);
                    o.AddRecord();
                }
                using (var o = new Order())
                {
                    // The table takes its columns from the Orderrows definition, including "Field
                    // 1" and "ChildKey".
                    var dt = new AdkHelper(AdkTables.Orderrows).AsDataTable(true);
                    Assert.True(o.AdkNavFirst());
                    // Counting structs before and after shows that LoadChildRowsToTable frees
                    // every struct it creates.
                    int structs = LiveStructs();
                    o.LoadChildRowsToTable(dt);
                    Assert.Equal(structs, LiveStructs());
                    Assert.Equal(new object[] { "", "B2" }, dt.Rows.Cast<DataRow>().Select(r => r["Field 1"]));
                    // ChildKey carries the parent's document number 7 as text on each row.
                    Assert.Equal("7", dt.Rows[1]["ChildKey"]);
                    // The deletion only counts once UpdateRecord has run; the head is re-read to
                    // see the stored count.
                    o.DeleteChildRow(0);
                    o.UpdateRecord();
                    Assert.True(o.AdkNavFirst());
                    Assert.Equal(1, o.AsInteger(104));
                }
            }
        }

        [Fact]
        public void Package_is_stored_with_rows_and_found_again()
        {
            // A package head with its own rows, found by connection document plus package number.
            using (var c = new AdkCompany(
                With(T(AdkTables.KolliHuvud, "0:D 1:C20 11:D 13:D 14:D"), "rows", "54:13:14"),
                T(AdkTables.KolliRows, "0:D 1:C30 2:D 3:C20")))
            {
                using (var p = new PackageModel { Connection_document = 500, Package_number = 1, Package_reference = "Pall" })
                {
                    // AddRows only sizes the rows; LoadRows must follow to fill p.Rows before any
                    // row is set. The second row's quantity is left unset.
                    p.AddRows(2);
                    p.LoadRows();
                    p.Rows[0].Article_nr = "A1";
                    p.Rows[0].Quantity = 3;
                    p.Rows[1].Article_nr = "B2";
                    p.AddRecord();
                }
                using (var p = new PackageModel())
                {
                    // Connection document 501 does not exist, so the search fails before the real
                    // one is tried.
                    Assert.False(p.AdkNavFindKolli(501, 1));
                    Assert.True(p.AdkNavFindKolli(500, 1));
                    Assert.Equal("Pall", p.Package_reference);
                    p.LoadRows();
                    Assert.Equal(new[] { "A1", "B2" }, p.Rows.Select(r => r.Article_nr));
                    Assert.Equal(3, p.Rows[0].Quantity);
                    // Growing a stored package keeps its rows.
                    p.AddRows(1);
                    // LoadRows again so p.Rows includes the new third row; without it, index 2
                    // would not exist.
                    p.LoadRows();
                    p.Rows[2].Article_nr = "C3";
                    p.UpdateRecord();
                }
                using (var p = new PackageModel())
                {
                    // A fresh model confirms that the update kept A1's quantity and added C3 after
                    // the two earlier rows.
                    Assert.True(p.AdkNavFindKolli(500, 1));
                    p.LoadRows();
                    Assert.Equal(new[] { "A1", "B2", "C3" }, p.Rows.Select(r => r.Article_nr));
                    Assert.Equal(3, p.Rows[0].Quantity);
                }
            }
        }
    }
}
