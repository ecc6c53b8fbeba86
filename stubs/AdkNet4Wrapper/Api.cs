// Stand-in for the accounting program's ADK (AdkNet4Wrapper.dll, class AdkNet4Wrapper.Api).
// Only the members the project calls. It works on a company database kept as one XML file,
// AdkStub.xml, in the company folder that AdkOpen2 opens; AdkAdd/AdkUpdate/AdkDelete write it back.
// (Ftg.ini in the company folder is the project's own file and is not read here.)
//
// File format (all attributes optional unless said):
//   <company variant="Visma Administration 2000" variantno="3" yearvariant="1">
//     <user name="ADM" password="pw"/>           any <user> turns login on (AdkIsLoginActivated)
//     <vat code="1" percent="25"/>                VAT codes (AdkGetVatpercentOnArticle)
//     <table db="24" fields="0:C3:ENHKOD 1:C30:TEXT 2:D 5:T" ts="5" rows="54:13:14">
//       <r f0="ST" f1="Styck" f2="0"><row f0="..."/></r>
//     </table>
//   </company>
//   db      = table number (as AdkHelper.GetAdkDBFor gives them).
//   fields  = "number:type[length][:name]", type C(har, length, default 255) D(ouble) B(oolean)
//             T(ime); a lower-case type letter marks a read-only field. Fields not listed answer
//             208 (inactive field).
//   ts      = the table's timestamp field (set to now on add/update).
//   key     = primary key fields, e.g. "0 1" (default: the sort order's key field); AdkUpdate and
//             AdkDelete on a struct not placed on a record act on the record with that key.
//   rows    = "rowdb:pointerfield:countfield" for tables with rows; the rows' own table is
//             declared as <table db="rowdb" fields=...> and each record keeps its rows as <row>.
//   values  = attributes f<number>: text; doubles in invariant culture; booleans 1/0;
//             times "yyyy-MM-dd HH:mm:ss" (empty = no date).
//   Booking years (AdkGetBookingYearId): table 67, field 0 the year id, 1 first and 2 last day.
//   Customer price: customer (db 0, key field 0) field named PRISL gives the price list; the price
//   row (db 37: 0 price list, 1 article, 2 quantity) with the greatest quantity not above the
//   asked one gives the field named PRIS. VAT: article (db 1, key field 0) field named MOMSKOD.
// Codes: 0 ok, 78 Bof, 79 Eof, 115 not found, 139 field has no name, 208 inactive field,
// 676 bad login; others below.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AdkNet4Wrapper
{
    public class Api
    {
        public struct ADKERROR
        {
            public int lRc;
            public int lDbTable;
            public int lField;
        }

        public enum ADK_FIELD_TYPE { ADK_FIELD_UNDEF, ADK_FIELD_CHAR, ADK_FIELD_DOUBLE, ADK_FIELD_BOOLEAN, ADK_FIELD_TIME }

        public enum ADK_ERROR_TEXT_TYPE { ADK_ERROR_TEXT_EXTENDED = 1 }

        public enum ADK_CODE_OF_CUSTOMERPRICE { }

        public enum ADK_CONST { ADK_SUCCESS = 0, ADK_FIND_FAILURE = 115 }

        // Numbers are keys of AdkHelper's key-field table (the field a search by key filters on);
        // KeyField below gives the field each one sorts on (by name for SORT_ORDER_BENAEMN).
        // ADK_CSINDEX_DATE (the timestamp order, which AdkHelper handles before that table) is
        // 220, a number the table leaves out.
        public enum ADK_SORT_ORDER
        {
            ADK_SORT_ORDER_BY_PRIMARY_KEY = 0,
            SORT_ORDER_ENHKOD = 2,
            SORT_ORDER_BENAEMN = 35,
            SORT_ORDER_SPRAAK_ARTNR = 7,
            SORT_ORDER_KUNDNR_LEVNAMN = 9,
            SORT_ORDER_ARTIKEL_KOD = 12,
            SORT_ORDER_KUNDRBTNR = 14,
            SORT_ORDER_KOLLINR_RADNR = 134,
            RABKUNDKOD_ASC = 16,
            RABATTKUND_ASC = 17,
            FORS_BY_YEAR = 23,
            FORS_BY_VER = 28,
            A_ACCOUNT_CODE_ASC = 29,
            Z_ACCOUNT_CODE_ASC = 30,
            A_SUPPLIER_CODE_ASC = 31,
            LEVERANTOR_ASC = 33,
            INVENTLAGER_ARTNR = 34,
            ADK_ALFTOTSALDO = 38,
            ADK_ALFTOTIB = 42,
            ADK_SORT_ORDER_116 = 116,
            ADK_SORT_ORDER_191 = 191,
            ADK_SORT_ORDER_226 = 226,
            ADK_SORT_ORDER_227 = 227,
            ADK_CSINDEX_DATE = 220,
        }

        static readonly Dictionary<int, int> KeyField = new Dictionary<int, int>
        {
            { 0, 0 }, { 2, 0 }, { 35, 1 }, { 7, 0 }, { 9, 0 }, { 12, 0 }, { 14, 0 }, { 134, 11 }, { 16, 0 },
            { 17, 1 }, { 23, 0 }, { 28, 0 }, { 29, 0 }, { 30, 0 }, { 31, 0 }, { 33, 1 }, { 34, 0 },
            { 38, 1 }, { 42, 1 }, { 116, 1 }, { 191, 3 }, { 226, 0 }, { 227, 1 }, { 235, 1 },
        };

        static readonly Dictionary<int, string> Texts = new Dictionary<int, string>
        {
            { 1, "Inget företag är öppnat" }, { 2, "Ogiltig datapekare" }, { 3, "Företaget hittades inte" },
            { 5, "Fel fälttyp" }, { 7, "Ingen aktuell post" }, { 78, "Bof - början av tabellen" },
            { 79, "Eof - slutet av tabellen" }, { 115, "Posten hittades inte" }, { 139, "Fältet saknar namn" },
            { 208, "Fältet är inte aktivt" }, { 676, "Felaktigt användarnamn eller lösenord" },
        };

        const string FileName = "AdkStub.xml";
        const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        class Field { public int No; public ADK_FIELD_TYPE Type; public int Length; public string Name; public bool ReadOnly; }

        class Table
        {
            public int Db; public XElement El; public Dictionary<int, Field> Fields = new Dictionary<int, Field>();
            public int Ts = -1, RowDb = -1, RowPtr = -1, RowCount = -1; public int[] Key;
        }

        class Data
        {
            public int Handle; public Table Table; public Dictionary<int, string> Values = new Dictionary<int, string>();
            public List<int> Set = new List<int>(); public Dictionary<int, string> Filters = new Dictionary<int, string>();
            public int SortOrder; public XElement Current; public List<Data> Rows;
        }

        static string companyFile;
        static XDocument doc;
        static Dictionary<int, Table> tables = new Dictionary<int, Table>();
        static readonly Dictionary<int, Data> datas = new Dictionary<int, Data>();
        static readonly Dictionary<int, List<Data>> rowBlocks = new Dictionary<int, List<Data>>();
        static int nextHandle = 1000;

        static ADKERROR E(int rc, int db = 0, int field = 0) => new ADKERROR { lRc = rc, lDbTable = db, lField = field };
        static ADKERROR Ok => E(0);

        static XDocument Load(string companyPath, out ADKERROR err)
        {
            var path = Path.Combine(companyPath ?? string.Empty, FileName);
            err = File.Exists(path) ? Ok : E(3);
            return File.Exists(path) ? XDocument.Load(path) : null;
        }

        static void Save() => doc.Save(companyFile);

        public static ADKERROR AdkIsLoginActivated(string commonPath, string companyPath, out bool loginActivated)
        {
            var d = Load(companyPath, out var err);
            loginActivated = d != null && d.Root.Elements("user").Any();
            return err;
        }

        public static ADKERROR AdkOpen2(string commonPath, string companyPath, string user, string password)
        {
            var d = Load(companyPath, out var err);
            if (d == null) return err;
            var users = d.Root.Elements("user").ToList();
            if (users.Count > 0 && !users.Any(u => string.Equals((string)u.Attribute("name"), user, StringComparison.OrdinalIgnoreCase)
                                                  && ((string)u.Attribute("password") ?? "") == password))
                return E(676);
            doc = d;
            companyFile = Path.Combine(companyPath, FileName);
            tables = new Dictionary<int, Table>();
            foreach (var t in d.Root.Elements("table"))
            {
                var tb = new Table { Db = (int)t.Attribute("db"), El = t, Ts = (int?)t.Attribute("ts") ?? -1 };
                tb.Key = ((string)t.Attribute("key"))?.Split(' ').Select(int.Parse).ToArray();
                foreach (var spec in ((string)t.Attribute("fields") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var p = spec.Split(':');
                    char c = p[1][0];
                    var f = new Field { No = int.Parse(p[0]), ReadOnly = char.IsLower(c), Name = p.Length > 2 ? p[2] : null };
                    f.Type = "CDBT".IndexOf(char.ToUpper(c)) switch
                    {
                        0 => ADK_FIELD_TYPE.ADK_FIELD_CHAR, 1 => ADK_FIELD_TYPE.ADK_FIELD_DOUBLE,
                        2 => ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN, 3 => ADK_FIELD_TYPE.ADK_FIELD_TIME, _ => ADK_FIELD_TYPE.ADK_FIELD_UNDEF,
                    };
                    f.Length = p[1].Length > 1 ? int.Parse(p[1].Substring(1)) : (f.Type == ADK_FIELD_TYPE.ADK_FIELD_CHAR ? 255 : 8);
                    tb.Fields[f.No] = f;
                }
                var rows = ((string)t.Attribute("rows"))?.Split(':');
                if (rows != null) { tb.RowDb = int.Parse(rows[0]); tb.RowPtr = int.Parse(rows[1]); tb.RowCount = int.Parse(rows[2]); }
                tables[tb.Db] = tb;
            }
            return Ok;
        }

        public static ADKERROR AdkClose()
        {
            doc = null;
            companyFile = null;
            tables = new Dictionary<int, Table>();
            datas.Clear();
            rowBlocks.Clear();
            return Ok;
        }

        /// <summary>
        /// Answers 2024.1 and OK even when no company is open, while the ADK reports the version of
        /// the installed accounting program.
        /// </summary>
        public static ADKERROR AdkGetProgramVersion(out int major, out int minor)
        {
            // The stand-in's own program version.
            major = 2024;
            minor = 1;
            return Ok;
        }

        public static ADKERROR AdkGetVariant(out int number, out bool yearVariant, out string name, string mask)
        {
            number = 0; yearVariant = false; name = string.Empty;
            if (doc == null) return E(1);
            number = (int?)doc.Root.Attribute("variantno") ?? 0;
            yearVariant = (string)doc.Root.Attribute("yearvariant") == "1";
            name = (string)doc.Root.Attribute("variant") ?? string.Empty;
            return Ok;
        }

        public static string AdkGetErrorText(ADKERROR error, ADK_ERROR_TEXT_TYPE type)
            => Texts.TryGetValue(error.lRc, out var t) ? t : "Okänt fel " + error.lRc;

        public static ADKERROR AdkGetBookingYearId(DateTime date, out string id)
        {
            id = string.Empty;
            if (doc == null) return E(1);
            var y = Records(67).FirstOrDefault(r => Day(Raw(r, 1)) <= date.Date && date.Date <= Day(Raw(r, 2)));
            if (y == null) return E(115, 67);
            id = Raw(y, 0);
            return Ok;
        }

        public static ADKERROR AdkGetCustomerPrice(string customer, string article, double quantity, bool a, bool b, bool c,
            ADK_CODE_OF_CUSTOMERPRICE code, out double price)
        {
            price = 0;
            if (doc == null) return E(1);
            var cust = Records(0).FirstOrDefault(r => Eq(Raw(r, 0), customer));
            if (cust == null) return E(115, 0);
            var list = Raw(cust, FieldNamed(0, "PRISL"));
            var row = Records(37).Where(r => Eq(Raw(r, 0), list) && Eq(Raw(r, 1), article) && Num(Raw(r, 2)) <= quantity)
                                 .OrderByDescending(r => Num(Raw(r, 2))).FirstOrDefault();
            if (row == null) return E(115, 37);
            price = Num(Raw(row, FieldNamed(37, "PRIS")));
            return Ok;
        }

        public static ADKERROR AdkGetVatpercentOnArticle(string article, out double percent)
        {
            percent = 0;
            if (doc == null) return E(1);
            var art = Records(1).FirstOrDefault(r => Eq(Raw(r, 0), article));
            if (art == null) return E(115, 1);
            var vat = doc.Root.Elements("vat").FirstOrDefault(v => Eq((string)v.Attribute("code"), Raw(art, FieldNamed(1, "MOMSKOD"))));
            if (vat == null) return E(115, 1);
            percent = double.Parse((string)vat.Attribute("percent"), Inv);
            return Ok;
        }

        // ---- data structs ----

        public static int AdkCreateData(int db)
        {
            if (!tables.TryGetValue(db, out var t)) return 0;
            return NewData(t).Handle;
        }

        static Data NewData(Table t)
        {
            var d = new Data { Handle = nextHandle++, Table = t };
            Clear(d);
            datas[d.Handle] = d;
            return d;
        }

        static void Clear(Data d)
        {
            d.Values.Clear();
            foreach (var f in d.Table.Fields.Values)
                d.Values[f.No] = f.Type == ADK_FIELD_TYPE.ADK_FIELD_DOUBLE ? "0" : f.Type == ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN ? "0" : "";
            d.Set.Clear();
            d.Current = null;
            d.Rows = null;
        }

        public static ADKERROR AdkDeleteStruct(int data) => datas.Remove(data) | rowBlocks.Remove(data) ? Ok : E(2);

        public static ADKERROR AdkResetStruct(int data)
        {
            if (!datas.TryGetValue(data, out var d)) return E(2);
            Clear(d);
            d.Filters.Clear();
            return Ok;
        }

        // ---- fields ----

        static ADKERROR Fld(int data, int field, out Data d, out Field f)
        {
            f = null;
            if (!datas.TryGetValue(data, out d)) return E(2);
            if (!d.Table.Fields.TryGetValue(field, out f)) return E(208, d.Table.Db, field);
            return Ok;
        }

        public static ADKERROR AdkGetType(int data, int field, ref ADK_FIELD_TYPE type)
        {
            var e = Fld(data, field, out _, out var f);
            if (f != null) type = f.Type;
            return e;
        }

        public static ADKERROR AdkGetLength(int data, int field, ref int length)
        {
            var e = Fld(data, field, out _, out var f);
            if (f != null) length = f.Length;
            return e;
        }

        public static ADKERROR AdkGetFieldName(int db, int field, out string name)
        {
            name = string.Empty;
            if (!tables.TryGetValue(db, out var t)) return E(2, db);
            if (!t.Fields.TryGetValue(field, out var f)) return E(208, db, field);
            if (f.Name == null) return E(139, db, field);
            name = f.Name;
            return Ok;
        }

        public static bool AdkIsReadWrite(int data, int field)
        {
            Fld(data, field, out _, out var f);
            return f != null && !f.ReadOnly;
        }

        public static ADKERROR AdkGetTimestampFieldId(int data, out int field)
        {
            field = 0;
            if (!datas.TryGetValue(data, out var d)) return E(2);
            if (d.Table.Ts < 0) return E(208, d.Table.Db);
            field = d.Table.Ts;
            return Ok;
        }

        static ADKERROR Get(int data, int field, ADK_FIELD_TYPE type, out string raw)
        {
            raw = null;
            var e = Fld(data, field, out var d, out var f);
            if (f == null) return e;
            if (f.Type != type) return E(5, d.Table.Db, field);
            raw = d.Values[field];
            return Ok;
        }

        public static ADKERROR AdkGetStr(int data, int field, out string value)
        {
            var e = Get(data, field, ADK_FIELD_TYPE.ADK_FIELD_CHAR, out value);
            value ??= string.Empty;
            return e;
        }

        public static ADKERROR AdkGetNumeric(int data, int field, out double value)
        {
            var e = Get(data, field, ADK_FIELD_TYPE.ADK_FIELD_DOUBLE, out var raw);
            value = raw == null ? 0 : Num(raw);
            return e;
        }

        public static ADKERROR AdkGetNumeric(int data, int field, out decimal value)
        {
            var e = AdkGetNumeric(data, field, out double d);
            value = (decimal)d;
            return e;
        }

        public static ADKERROR AdkGetBool(int data, int field, out bool value)
        {
            var e = Get(data, field, ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN, out var raw);
            value = raw == "1" || string.Equals(raw, "true", StringComparison.OrdinalIgnoreCase);
            return e;
        }

        public static ADKERROR AdkGetDate(int data, int field, out DateTime? value)
        {
            var e = Get(data, field, ADK_FIELD_TYPE.ADK_FIELD_TIME, out var raw);
            value = string.IsNullOrEmpty(raw) ? (DateTime?)null : DateTime.Parse(raw, Inv);
            return e;
        }

        static ADKERROR Put(int data, int field, ADK_FIELD_TYPE type, string raw)
        {
            var e = Fld(data, field, out var d, out var f);
            if (f == null) return e;
            if (f.Type != type) return E(5, d.Table.Db, field);
            d.Values[field] = raw;
            d.Set.Remove(field);
            d.Set.Add(field);
            return Ok;
        }

        public static ADKERROR AdkSetStr(int data, int field, string value) => Put(data, field, ADK_FIELD_TYPE.ADK_FIELD_CHAR, value ?? string.Empty);

        public static ADKERROR AdkSetDouble(int data, int field, double value) => Put(data, field, ADK_FIELD_TYPE.ADK_FIELD_DOUBLE, value.ToString("R", Inv));

        public static ADKERROR AdkSetBool(int data, int field, bool value) => Put(data, field, ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN, value ? "1" : "0");

        public static ADKERROR AdkSetDate(int data, int field, DateTime value) => Put(data, field, ADK_FIELD_TYPE.ADK_FIELD_TIME, value.ToString(TimeFormat, Inv));

        // ---- rows ----

        public static int AdkCreateDataRow(int db, int count)
        {
            if (!tables.TryGetValue(db, out var t)) return 0;
            int h = nextHandle++;
            rowBlocks[h] = Enumerable.Range(0, count).Select(i => NewData(t)).ToList();
            return h;
        }

        public static int AdkGetDataRow(int rows, int index)
        {
            if (!rowBlocks.TryGetValue(rows, out var block) && datas.TryGetValue(rows, out var row))
                block = rowBlocks.Values.FirstOrDefault(b => b.Contains(row));
            return block != null && index >= 0 && index < block.Count ? block[index].Handle : 0;
        }

        public static ADKERROR AdkSetData(int data, int field, int rows)
        {
            var e = Fld(data, field, out var d, out var f);
            if (f == null) return e;
            if (!rowBlocks.TryGetValue(rows, out var block)) return E(2, d.Table.Db, field);
            d.Values[field] = rows.ToString(Inv);
            d.Rows = block;
            return Ok;
        }

        public static ADKERROR AdkGetRowData(int data, int index, out int row)
        {
            row = 0;
            if (!datas.TryGetValue(data, out var d)) return E(2);
            if (d.Rows == null || index < 0 || index >= d.Rows.Count) return E(115, d.Table.Db);
            row = d.Rows[index].Handle;
            return Ok;
        }

        public static ADKERROR AdkDeleteRow(int data, int index)
        {
            if (!datas.TryGetValue(data, out var d)) return E(2);
            if (d.Rows == null || index < 0 || index >= d.Rows.Count) return E(115, d.Table.Db);
            d.Rows.RemoveAt(index);
            if (d.Table.RowCount >= 0) d.Values[d.Table.RowCount] = d.Rows.Count.ToString(Inv);
            return Ok;
        }

        // ---- navigation ----

        public static ADKERROR AdkSetSortOrder(int data, ADK_SORT_ORDER order)
        {
            if (!datas.TryGetValue(data, out var d)) return E(2);
            d.SortOrder = (int)order;
            return Ok;
        }

        public static ADKERROR AdkSetFilter(int data, int field, string filter, int version)
        {
            var e = Fld(data, field, out var d, out var f);
            if (f == null) return e;
            d.Filters[field] = filter.StartsWith("=") ? filter.Substring(1) : filter;
            return Ok;
        }

        static IEnumerable<XElement> Records(int db) => tables.TryGetValue(db, out var t) ? t.El.Elements("r") : Enumerable.Empty<XElement>();

        static int FieldNamed(int db, string name) => tables[db].Fields.Values.FirstOrDefault(f => f.Name == name)?.No ?? -1;

        static string Raw(XElement r, int field) => (string)r.Attribute("f" + field) ?? string.Empty;

        static DateTime Day(string raw) => string.IsNullOrEmpty(raw) ? DateTime.MinValue : DateTime.Parse(raw, Inv).Date;

        static double Num(string raw) => double.TryParse(raw, NumberStyles.Any, Inv, out var v) ? v : 0;

        static bool Eq(string a, string b) => string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);

        static string Val(Table t, XElement r, int field)
        {
            var raw = Raw(r, field);
            if (raw == string.Empty && t.Fields.TryGetValue(field, out var f)
                && (f.Type == ADK_FIELD_TYPE.ADK_FIELD_DOUBLE || f.Type == ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN)) return "0";
            return raw;
        }

        static int Compare(Table t, string a, string b, int field)
        {
            var type = t.Fields.TryGetValue(field, out var f) ? f.Type : ADK_FIELD_TYPE.ADK_FIELD_CHAR;
            if (type == ADK_FIELD_TYPE.ADK_FIELD_DOUBLE) return Num(a).CompareTo(Num(b));
            if (type == ADK_FIELD_TYPE.ADK_FIELD_TIME)
                return (string.IsNullOrEmpty(a) ? DateTime.MinValue : DateTime.Parse(a, Inv)).CompareTo(string.IsNullOrEmpty(b) ? DateTime.MinValue : DateTime.Parse(b, Inv));
            if (type == ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN) return string.CompareOrdinal(a, b);
            return string.Compare(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        static bool Matches(Table t, string a, string b, int field)
        {
            var type = t.Fields.TryGetValue(field, out var f) ? f.Type : ADK_FIELD_TYPE.ADK_FIELD_CHAR;
            if (type == ADK_FIELD_TYPE.ADK_FIELD_BOOLEAN)
                return (a == "1") == (b == "1" || string.Equals(b, "true", StringComparison.OrdinalIgnoreCase));
            return Compare(t, a, b, field) == 0;
        }

        static int SortField(Data d)
        {
            if (d.SortOrder == (int)ADK_SORT_ORDER.ADK_CSINDEX_DATE) return d.Table.Ts;
            return KeyField.TryGetValue(d.SortOrder, out var k) ? k : 0;
        }

        static List<XElement> View(Data d)
        {
            var t = d.Table;
            var list = t.El.Elements("r").Where(r => d.Filters.All(f => Matches(t, Val(t, r, f.Key), f.Value, f.Key))).ToList();
            int k = SortField(d);
            if (t.Fields.ContainsKey(k))
                list = list.OrderBy(r => Val(t, r, k), Comparer<string>.Create((a, b) => Compare(t, a, b, k))).ToList();
            return list;
        }

        static ADKERROR Show(Data d, XElement r)
        {
            var t = d.Table;
            Clear(d);
            foreach (var f in t.Fields.Keys) d.Values[f] = Val(t, r, f);
            d.Current = r;
            if (t.RowDb >= 0 && tables.TryGetValue(t.RowDb, out var rt))
            {
                int h = nextHandle++;
                d.Rows = rowBlocks[h] = r.Elements("row").Select(x =>
                {
                    var row = NewData(rt);
                    foreach (var f in rt.Fields.Keys) row.Values[f] = Val(rt, x, f);
                    return row;
                }).ToList();
                d.Values[t.RowPtr] = h.ToString(Inv);
                d.Values[t.RowCount] = d.Rows.Count.ToString(Inv);
            }
            return Ok;
        }

        static ADKERROR Move(int data, Func<List<XElement>, int, int> step, int emptyCode, int endCode)
        {
            if (!datas.TryGetValue(data, out var d)) return E(2);
            var view = View(d);
            if (view.Count == 0) return E(emptyCode, d.Table.Db);
            int i = step(view, view.IndexOf(d.Current));
            if (i < 0) return E(78, d.Table.Db);
            if (i >= view.Count) return E(endCode, d.Table.Db);
            return Show(d, view[i]);
        }

        public static ADKERROR AdkFirst(int data) => Move(data, (v, i) => 0, 78, 79);

        public static ADKERROR AdkLast(int data) => Move(data, (v, i) => v.Count - 1, 78, 79);

        public static ADKERROR AdkNext(int data) => Move(data, (v, i) => i + 1, 79, 79);

        /// <summary>
        /// includeRows is ignored here: Show loads a record's rows into the struct whenever its
        /// table declares rows, so rows come back whatever the flag says, unlike the ADK, where the
        /// flag decides whether rows are read.
        /// </summary>
        public static ADKERROR AdkNextEx(int data, bool includeRows) => AdkNext(data);

        public static ADKERROR AdkPrevious(int data) => Move(data, (v, i) => i < 0 ? -1 : i - 1, 78, 79);

        // Finds the first record (in sort order, within the filters) equal on every field set since
        // the struct was last filled; failing that the nearest record at or after the first set
        // field's value; failing that 115.
        static ADKERROR Find(int data)
        {
            if (!datas.TryGetValue(data, out var d)) return E(2);
            var t = d.Table;
            var view = View(d);
            var set = d.Set.ToList();
            var hit = view.FirstOrDefault(r => set.All(f => Matches(t, Val(t, r, f), d.Values[f], f)));
            if (hit == null && set.Count > 0)
            {
                int k = set.Contains(SortField(d)) ? SortField(d) : set[0];
                hit = view.Where(r => Compare(t, Val(t, r, k), d.Values[k], k) >= 0)
                          .OrderBy(r => Val(t, r, k), Comparer<string>.Create((a, b) => Compare(t, a, b, k))).FirstOrDefault();
            }
            return hit == null ? E(115, t.Db) : Show(d, hit);
        }

        public static ADKERROR AdkFind(int data) => Find(data);

        /// <summary>
        /// nearest is ignored here: Find still falls back to the nearest record at or after the
        /// value when there is no exact match, whereas in the ADK a false nearest makes such a
        /// search fail instead.
        /// </summary>
        public static ADKERROR AdkFind2(int data, bool nearest) => Find(data);

        public static ADKERROR AdkFind2(int data, int mode) => Find(data);

        public static ADKERROR AdkFindEx(int data, int mode) => Find(data);

        // ---- changes ----

        static void Write(Data d, XElement r, bool onlySet = false)
        {
            var t = d.Table;
            if (t.Ts >= 0) { d.Values[t.Ts] = DateTime.Now.ToString(TimeFormat, Inv); d.Set.Add(t.Ts); }
            foreach (var f in t.Fields.Keys)
                if (f != t.RowPtr && (!onlySet || d.Set.Contains(f))) r.SetAttributeValue("f" + f, f == t.RowCount ? null : d.Values[f]);
            if (d.Rows != null)
            {
                r.Elements("row").Remove();
                foreach (var row in d.Rows)
                    r.Add(new XElement("row", row.Table.Fields.Keys.Select(f => new XAttribute("f" + f, row.Values[f]))));
            }
            Save();
        }

        public static ADKERROR AdkAdd(int data)
        {
            if (!datas.TryGetValue(data, out var d)) return E(2);
            var r = new XElement("r");
            d.Table.El.Add(r);
            Write(d, r);
            d.Current = r;
            d.Set.Clear();
            return Ok;
        }

        // The record the struct is placed on, else the one with the struct's key.
        static XElement Target(Data d)
        {
            if (d.Current != null && d.Current.Parent != null) return d.Current;
            var t = d.Table;
            var key = t.Key ?? new[] { SortField(d) };
            return t.El.Elements("r").FirstOrDefault(r => key.All(k => t.Fields.ContainsKey(k) && Matches(t, Val(t, r, k), d.Values[k], k)));
        }

        public static ADKERROR AdkUpdate(int data)
        {
            if (!datas.TryGetValue(data, out var d)) return E(2);
            bool placed = d.Current != null && d.Current.Parent != null;
            d.Current = Target(d);
            if (d.Current == null) return E(7, d.Table.Db);
            Write(d, d.Current, !placed);
            d.Set.Clear();
            return Ok;
        }

        public static ADKERROR AdkDelete(int data)
        {
            if (!datas.TryGetValue(data, out var d)) return E(2);
            d.Current = Target(d);
            if (d.Current == null) return E(7, d.Table.Db);
            d.Current.Remove();
            Save();
            Clear(d);
            return Ok;
        }

        public static ADKERROR AdkDeleteRecord(int data) => AdkDelete(data);
    }
}
