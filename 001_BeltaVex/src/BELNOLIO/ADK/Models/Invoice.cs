/*
 * Presents an invoice head record as typed properties. Each one is bound by number to a field of
 * AdkTables.Invoice and, through AdminDBName, to a column of the shared SQL table. Getters pick
 * AsString, AsBoolean, AsDouble, AsLong, AsInteger, AsDateTime or AsTimeStamp by the field's kind.
 * Every numeric setter, whole numbers included, goes through SetAsDouble, and dates go through
 * SetAsDate. Field numbers rise with the properties but skip several fields, so a number here
 * cannot be used as a property index. Timestamp alone has no setter.
 */
using BELNOLIO.Adk.Attributes;
using System;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Customer invoice head. Invoices, orders and offers share one SQL table (OOF) told apart by
    /// DOKTYP, which ODBCHelperExtension.ToSQL adds for this type. The field numbers follow the
    /// order of the OOI_HEAD fields in the invoice export (AtFakturor), with field 103 holding the
    /// row block and 104 the row count (AdkHelper.GetChildRowData).
    /// </summary>
    [AdminDBTableName("OOF")]
    public class Invoice : AdkModel
    {
        /// <summary>
        /// Binds the model to AdkTables.Invoice, so every number below is a field of that table's
        /// head record, not of its rows.
        /// </summary>
        public Invoice() : base(AdkTables.Invoice)
        {
        }

        /// <summary>
        /// Document_number is read as a long but written with SetAsDouble, so the value is widened
        /// to a double first: 10045 is stored as 10045.0. The round trip is exact only while the
        /// magnitude stays within 2^53.
        /// </summary>
        [AdminDBName("DOKNR")]
        public long Document_number
        { // 0
            get { return AsLong(0); }
            set { SetAsDouble(0, value); }
        }

        /// <summary>
        /// The four connection numbers in fields 1 to 4 follow the same long-via-double pattern as
        /// the document number. Each is its own field, and setting one does not touch the others.
        /// </summary>
        [AdminDBName("KOPPLNR1")]
        public long Document_connection_number1
        { // 1
            get { return AsLong(1); }
            set { SetAsDouble(1, value); }
        }

        [AdminDBName("KOPPLNR2")]
        public long Document_connection_number2
        { // 2
            get { return AsLong(2); }
            set { SetAsDouble(2, value); }
        }

        [AdminDBName("KOPPLNR3")]
        public long Document_connection_number3
        { // 3
            get { return AsLong(3); }
            set { SetAsDouble(3, value); }
        }

        [AdminDBName("KOPPLNR4")]
        public long Document_connection_number4
        { // 4
            get { return AsLong(4); }
            set { SetAsDouble(4, value); }
        }

        /// <summary>
        /// Fields 5 to 7 are status flags read with AsBoolean and written with SetAsBoolean. The
        /// model accepts any combination, for example both not done and cancelled set to true.
        /// </summary>
        [AdminDBName("EJKLAR")]
        public bool Document_not_done
        { // 5
            get { return AsBoolean(5); }
            set { SetAsBoolean(5, value); }
        }

        [AdminDBName("UTSK")]
        public bool Document_printed
        { // 6
            get { return AsBoolean(6); }
            set { SetAsBoolean(6, value); }
        }

        [AdminDBName("MAKUL")]
        public bool Document_cancelled
        { // 7
            get { return AsBoolean(7); }
            set { SetAsBoolean(7, value); }
        }

        /// <summary>
        /// Dates 1 and 2 are written with SetAsDate and read back with AsDateTime, the same pairing
        /// every date property in this class uses except Timestamp.
        /// </summary>
        [AdminDBName("DAT1")]
        public DateTime Document_date1
        { // 8
            get { return AsDateTime(8); }
            set { SetAsDate(8, value); }
        }

        [AdminDBName("DAT2")]
        public DateTime Document_date2
        { // 9
            get { return AsDateTime(9); }
            set { SetAsDate(9, value); }
        }

        /// <summary>
        /// Fields 10 to 12 are order-stage flags. They sit on this head because the same record
        /// layout serves orders as well as invoices.
        /// </summary>
        [AdminDBName("LEVERERAD")]
        public bool Order_delivered
        { // 10
            get { return AsBoolean(10); }
            set { SetAsBoolean(10, value); }
        }

        [AdminDBName("PLOCKUTSK")]
        public bool Order_pick_printed
        { // 11
            get { return AsBoolean(11); }
            set { SetAsBoolean(11, value); }
        }

        [AdminDBName("FOELJUTSK")]
        public bool Order_delivery_note_printed
        { // 12
            get { return AsBoolean(12); }
            set { SetAsBoolean(12, value); }
        }

        /// <summary>
        /// Type_of_invoice is a free string code, and this model does not restrict its value.
        /// </summary>
        [AdminDBName("FAKTTYP")]
        public string Type_of_invoice
        { // 13
            get { return AsString(13); }
            set { SetAsString(13, value); }
        }

        /// <summary>
        /// Fields 14 to 20 carry the customer's number, name and postal address on the document as
        /// strings. Setting Customer_number does not refill the name or address, because each
        /// setter writes only its own field.
        /// </summary>
        [AdminDBName("KUNDNR")]
        public string Customer_number
        { // 14
            get { return AsString(14); }
            set { SetAsString(14, value); }
        }

        [AdminDBName("NAMN")]
        public string Customer_name
        { // 15
            get { return AsString(15); }
            set { SetAsString(15, value); }
        }

        [AdminDBName("ADR1")]
        public string Mailing_address1
        { // 16
            get { return AsString(16); }
            set { SetAsString(16, value); }
        }

        [AdminDBName("ADR2")]
        public string Mailing_address2
        { // 17
            get { return AsString(17); }
            set { SetAsString(17, value); }
        }

        [AdminDBName("POSTNR")]
        public string Zipcode
        { // 18
            get { return AsString(18); }
            set { SetAsString(18, value); }
        }

        [AdminDBName("ORT")]
        public string City
        { // 19
            get { return AsString(19); }
            set { SetAsString(19, value); }
        }

        [AdminDBName("LAND")]
        public string Country
        { // 20
            get { return AsString(20); }
            set { SetAsString(20, value); }
        }

        /// <summary>
        /// Delivery address fields 21 to 26 mirror the postal ones in 15 to 20 but are stored
        /// separately. Both sets must be written when they should hold the same address.
        /// </summary>
        [AdminDBName("LEVNAMN")]
        public string Delivery_name
        { // 21
            get { return AsString(21); }
            set { SetAsString(21, value); }
        }

        [AdminDBName("LEVADR1")]
        public string Delivery_mailing_address1
        { // 22
            get { return AsString(22); }
            set { SetAsString(22, value); }
        }

        [AdminDBName("LEVADR2")]
        public string Delivery_mailing_address2
        { // 23
            get { return AsString(23); }
            set { SetAsString(23, value); }
        }

        [AdminDBName("LEVPOSTNR")]
        public string Delivery_zipcode
        { // 24
            get { return AsString(24); }
            set { SetAsString(24, value); }
        }

        [AdminDBName("LEVORT")]
        public string Delivery_city
        { // 25
            get { return AsString(25); }
            set { SetAsString(25, value); }
        }

        [AdminDBName("LEVLAND")]
        public string Delivery_country
        { // 26
            get { return AsString(26); }
            set { SetAsString(26, value); }
        }

        /// <summary>
        /// Reference fields 27 to 29 come from the customer's side and field 30 holds our own
        /// reference name. All four are plain strings.
        /// </summary>
        [AdminDBName("ERREF")]
        public string Customer_reference_name
        { // 27
            get { return AsString(27); }
            set { SetAsString(27, value); }
        }

        [AdminDBName("ERORDERNR")]
        public string Customer_order_number
        { // 28
            get { return AsString(28); }
            set { SetAsString(28, value); }
        }

        [AdminDBName("ERREFNR")]
        public string Customer_reference_number
        { // 29
            get { return AsString(29); }
            set { SetAsString(29, value); }
        }

        [AdminDBName("VARREF")]
        public string Our_reference_name
        { // 30
            get { return AsString(30); }
            set { SetAsString(30, value); }
        }

        /// <summary>
        /// District and seller codes (31, 32) are strings that are stored and returned without
        /// lookup in this model.
        /// </summary>
        [AdminDBName("DISTRIKT")]
        public string District_code
        { // 31
            get { return AsString(31); }
            set { SetAsString(31, value); }
        }

        [AdminDBName("SAELJARE")]
        public string Seller_code
        { // 32
            get { return AsString(32); }
            set { SetAsString(32, value); }
        }

        /// <summary>
        /// Currency code (33), rate (35, a double) and unit (36, a string) are independent fields.
        /// No property converts amounts using the rate; every amount below is stored exactly as
        /// set.
        /// </summary>
        [AdminDBName("VALUTAKOD")]
        public string Currency_code
        { // 33
            get { return AsString(33); }
            set { SetAsString(33, value); }
        }

        /// <summary>
        /// Language_code (34) sits between the currency code and the currency rate, so the currency
        /// fields are not contiguous.
        /// </summary>
        [AdminDBName("SPRAAKKOD")]
        public string Language_code
        { // 34
            get { return AsString(34); }
            set { SetAsString(34, value); }
        }

        [AdminDBName("VALUTAKURS")]
        public double Currency_rate
        { // 35
            get { return AsDouble(35); }
            set { SetAsDouble(35, value); }
        }

        [AdminDBName("VALUTAENHET")]
        public string Currency_unit
        { // 36
            get { return AsString(36); }
            set { SetAsString(36, value); }
        }

        /// <summary>
        /// Fields 37 to 42 are yes/no switches on the document. Each is a boolean field of its own,
        /// read with AsBoolean and written with SetAsBoolean.
        /// </summary>
        [AdminDBName("PAMINNELSE")]
        public bool Reminder
        { // 37
            get { return AsBoolean(37); }
            set { SetAsBoolean(37, value); }
        }

        [AdminDBName("KRAVAVGIFT")]
        public bool Demand_fee
        { // 38
            get { return AsBoolean(38); }
            set { SetAsBoolean(38, value); }
        }

        [AdminDBName("RAENTEFAKT")]
        public bool Invoice_interest
        { // 39
            get { return AsBoolean(39); }
            set { SetAsBoolean(39, value); }
        }

        [AdminDBName("EXPORT")]
        public bool Export
        { // 40
            get { return AsBoolean(40); }
            set { SetAsBoolean(40, value); }
        }

        [AdminDBName("INKLMOMS")]
        public bool Including_vat
        { // 41
            get { return AsBoolean(41); }
            set { SetAsBoolean(41, value); }
        }

        [AdminDBName("EJRESTORDER")]
        public bool Do_not_create_backorder
        { // 42
            get { return AsBoolean(42); }
            set { SetAsBoolean(42, value); }
        }

        /// <summary>
        /// The price list, discount and terms fields in 43 and 45 to 48 are code strings. The
        /// invoice discount in field 44 sits among them but is a double.
        /// </summary>
        [AdminDBName("PRISL")]
        public string List_of_price_code
        { // 43
            get { return AsString(43); }
            set { SetAsString(43, value); }
        }

        [AdminDBName("FAKTRABATT")]
        public double Invoice_discount
        { // 44
            get { return AsDouble(44); }
            set { SetAsDouble(44, value); }
        }

        [AdminDBName("RABATTKOD")]
        public string Code_of_discount
        { // 45
            get { return AsString(45); }
            set { SetAsString(45, value); }
        }

        [AdminDBName("BETVILLK")]
        public string Code_of_terms_of_payment
        { // 46
            get { return AsString(46); }
            set { SetAsString(46, value); }
        }

        [AdminDBName("LEVVILLK")]
        public string Code_of_terms_of_delivery
        { // 47
            get { return AsString(47); }
            set { SetAsString(47, value); }
        }

        [AdminDBName("LEVSAETT")]
        public string Code_of_way_of_delivery
        { // 48
            get { return AsString(48); }
            set { SetAsString(48, value); }
        }

        /// <summary>
        /// Three free text lines occupy fields 49 to 51, each read and written as a string.
        /// </summary>
        [AdminDBName("TEXT1")]
        public string Text1
        { // 49
            get { return AsString(49); }
            set { SetAsString(49, value); }
        }

        [AdminDBName("TEXT2")]
        public string Text2
        { // 50
            get { return AsString(50); }
            set { SetAsString(50, value); }
        }

        [AdminDBName("TEXT3")]
        public string Text3
        { // 51
            get { return AsString(51); }
            set { SetAsString(51, value); }
        }

        /// <summary>
        /// VAT rates 1 to 4 (fields 52 to 55) line up by index with the bases in 66 to 69, the
        /// amounts in 70 to 73 and the accounts in 80 to 83. Base 0 in field 65 has no rate, amount
        /// or account of its own in this model.
        /// </summary>
        [AdminDBName("MOMSSATS1")]
        public double Set_of_vat1
        { // 52
            get { return AsDouble(52); }
            set { SetAsDouble(52, value); }
        }

        [AdminDBName("MOMSSATS2")]
        public double Set_of_vat2
        { // 53
            get { return AsDouble(53); }
            set { SetAsDouble(53, value); }
        }

        [AdminDBName("MOMSSATS3")]
        public double Set_of_vat3
        { // 54
            get { return AsDouble(54); }
            set { SetAsDouble(54, value); }
        }

        [AdminDBName("MOMSSATS4")]
        public double Set_of_vat4
        { // 55
            get { return AsDouble(55); }
            set { SetAsDouble(55, value); }
        }

        /// <summary>
        /// Freight and dispatch fee each pair an amount (56, 58) with a VAT code (57, 59). The
        /// codes are ints read with AsInteger but written through SetAsDouble, so a code of 2 is
        /// stored as 2.0.
        /// </summary>
        [AdminDBName("FRAKT")]
        public double Cargo_amount
        { // 56
            get { return AsDouble(56); }
            set { SetAsDouble(56, value); }
        }

        [AdminDBName("FRAKTMOMSKOD")]
        public int Cargo_vat_code
        { // 57
            get { return AsInteger(57); }
            set { SetAsDouble(57, value); }
        }

        [AdminDBName("EXPAVG")]
        public double Dispatch_fee
        { // 58
            get { return AsDouble(58); }
            set { SetAsDouble(58, value); }
        }

        [AdminDBName("EXPAVGMOMSKOD")]
        public int Vat_code_dispatch_fee
        { // 59
            get { return AsInteger(59); }
            set { SetAsDouble(59, value); }
        }

        /// <summary>
        /// Round_off, Total_amount and Balance (60 to 62) are independent doubles. Nothing here
        /// recomputes the total from the amounts, rates or fees, so a caller that changes one must
        /// keep the others consistent itself.
        /// </summary>
        [AdminDBName("OERESUTJ")]
        public double Round_off
        { // 60
            get { return AsDouble(60); }
            set { SetAsDouble(60, value); }
        }

        [AdminDBName("TOTALT")]
        public double Total_amount
        { // 61
            get { return AsDouble(61); }
            set { SetAsDouble(61, value); }
        }

        [AdminDBName("SALDO")]
        public double Balance
        { // 62
            get { return AsDouble(62); }
            set { SetAsDouble(62, value); }
        }

        /// <summary>
        /// Project_code and Profit_centre (63, 64) are string codes, the same kind of values
        /// ArticleAccounting holds in its Project and ProfitCentre fields.
        /// </summary>
        [AdminDBName("PROJEKT")]
        public string Project_code
        { // 63
            get { return AsString(63); }
            set { SetAsString(63, value); }
        }

        [AdminDBName("RESENH")]
        public string Profit_centre
        { // 64
            get { return AsString(64); }
            set { SetAsString(64, value); }
        }

        /// <summary>
        /// Basis_of_vat0 is the only base without a numbered rate. Setting it does not affect the
        /// amounts in 70 to 73.
        /// </summary>
        [AdminDBName("MOMSUNDERLAG0")]
        public double Basis_of_vat0
        { // 65
            get { return AsDouble(65); }
            set { SetAsDouble(65, value); }
        }

        [AdminDBName("MOMSUNDERLAG1")]
        public double Basis_of_vat1
        { // 66
            get { return AsDouble(66); }
            set { SetAsDouble(66, value); }
        }

        [AdminDBName("MOMSUNDERLAG2")]
        public double Basis_of_vat2
        { // 67
            get { return AsDouble(67); }
            set { SetAsDouble(67, value); }
        }

        [AdminDBName("MOMSUNDERLAG3")]
        public double Basis_of_vat3
        { // 68
            get { return AsDouble(68); }
            set { SetAsDouble(68, value); }
        }

        [AdminDBName("MOMSUNDERLAG4")]
        public double Basis_of_vat4
        { // 69
            get { return AsDouble(69); }
            set { SetAsDouble(69, value); }
        }

        /// <summary>
        /// Each VAT amount is stored as given and is not derived from its base and rate. For base 1
        /// of 1000 at rate 25, field 70 holds whatever the caller writes, not 250.
        /// </summary>
        [AdminDBName("MOMSBELOPP1")]
        public double Amount_of_vat1
        { // 70
            get { return AsDouble(70); }
            set { SetAsDouble(70, value); }
        }

        [AdminDBName("MOMSBELOPP2")]
        public double Amount_of_vat2
        { // 71
            get { return AsDouble(71); }
            set { SetAsDouble(71, value); }
        }

        [AdminDBName("MOMSBELOPP3")]
        public double Amount_of_vat3
        { // 72
            get { return AsDouble(72); }
            set { SetAsDouble(72, value); }
        }

        [AdminDBName("MOMSBELOPP4")]
        public double Amount_of_vat4
        { // 73
            get { return AsDouble(73); }
            set { SetAsDouble(73, value); }
        }

        /// <summary>
        /// Penalty_interest_rate (74) is a plain double with no scaling applied by the model.
        /// </summary>
        [AdminDBName("DRJRAENTA")]
        public double Penalty_interest_rate
        { // 74
            get { return AsDouble(74); }
            set { SetAsDouble(74, value); }
        }

        /// <summary>
        /// Account fields 75 to 77 name the customer demand, freight and dispatch fee accounts as
        /// strings. They are distinct from the VAT accounts in 80 to 83 and the round-off and
        /// discount accounts in 84 and 85.
        /// </summary>
        [AdminDBName("KUNDFORDRKTO")]
        public string Customer_demand_account
        { // 75
            get { return AsString(75); }
            set { SetAsString(75, value); }
        }

        [AdminDBName("FRAKTKTO")]
        public string Cargo_account
        { // 76
            get { return AsString(76); }
            set { SetAsString(76, value); }
        }

        [AdminDBName("EXPAVGKTO")]
        public string Dispatch_fee_account
        { // 77
            get { return AsString(77); }
            set { SetAsString(77, value); }
        }

        /// <summary>
        /// Balance2 (78) is a second balance field, distinct from Balance in 62. Both are plain
        /// doubles.
        /// </summary>
        [AdminDBName("SALDO2")]
        public double Balance2
        { // 78
            get { return AsDouble(78); }
            set { SetAsDouble(78, value); }
        }

        /// <summary>
        /// Number_of_original_invoice is an int, while Document_number is a long. Both are written
        /// through SetAsDouble, so each is widened to a double before storing.
        /// </summary>
        [AdminDBName("URSPRFAKTNR")]
        public int Number_of_original_invoice
        { // 79
            get { return AsInteger(79); }
            set { SetAsDouble(79, value); }
        }

        [AdminDBName("MOMSKTO1")]
        public string Vat1_account
        { // 80
            get { return AsString(80); }
            set { SetAsString(80, value); }
        }

        [AdminDBName("MOMSKTO2")]
        public string Vat2_account
        { // 81
            get { return AsString(81); }
            set { SetAsString(81, value); }
        }

        [AdminDBName("MOMSKTO3")]
        public string Vat3_account
        { // 82
            get { return AsString(82); }
            set { SetAsString(82, value); }
        }

        [AdminDBName("MOMSKTO4")]
        public string Vat4_account
        { // 83
            get { return AsString(83); }
            set { SetAsString(83, value); }
        }

        [AdminDBName("OERESKTO")]
        public string Round_off_account
        { // 84
            get { return AsString(84); }
            set { SetAsString(84, value); }
        }

        [AdminDBName("RABATTKTO")]
        public string Discount_account
        { // 85
            get { return AsString(85); }
            set { SetAsString(85, value); }
        }

        /// <summary>
        /// Customer_invoice_vat_number (86) is the VAT number held on this document, a separate
        /// field from Customer.Vat_number on the customer record.
        /// </summary>
        [AdminDBName("MOMSREGNR")]
        public string Customer_invoice_vat_number
        { // 86
            get { return AsString(86); }
            set { SetAsString(86, value); }
        }

        /// <summary>
        /// Flags 87 to 92 follow, each read and written on its own boolean field.
        /// </summary>
        [AdminDBName("SAMLFAKT")]
        public bool Summary_invoice
        { // 87
            get { return AsBoolean(87); }
            set { SetAsBoolean(87, value); }
        }

        [AdminDBName("EUKVARTAL")]
        public bool Eu_account_for_quarterly
        { // 88
            get { return AsBoolean(88); }
            set { SetAsBoolean(88, value); }
        }

        [AdminDBName("EUTREPART")]
        public bool Eu_third_part_trade
        { // 89
            get { return AsBoolean(89); }
            set { SetAsBoolean(89, value); }
        }

        [AdminDBName("SPARATEXT")]
        public bool Save_text
        { // 90
            get { return AsBoolean(90); }
            set { SetAsBoolean(90, value); }
        }

        [AdminDBName("EXTRADOKUTSK")]
        public bool Extra_document_printed
        { // 91
            get { return AsBoolean(91); }
            set { SetAsBoolean(91, value); }
        }

        [AdminDBName("BOKAORDER")]
        public bool Book_order
        { // 92
            get { return AsBoolean(92); }
            set { SetAsBoolean(92, value); }
        }

        /// <summary>
        /// Fields 93 to 98 hold summary amounts as doubles. No property maps field 99, so the next
        /// mapped field is Local_remark at 100.
        /// </summary>
        [AdminDBName("BRUTTO")]
        public double Gross
        { // 93
            get { return AsDouble(93); }
            set { SetAsDouble(93, value); }
        }

        [AdminDBName("NETTO")]
        public double Net
        { // 94
            get { return AsDouble(94); }
            set { SetAsDouble(94, value); }
        }

        [AdminDBName("EXKLMOMS")]
        public double Excluding_of_vat
        { // 95
            get { return AsDouble(95); }
            set { SetAsDouble(95, value); }
        }

        [AdminDBName("MOMS")]
        public double Vat_amount
        { // 96
            get { return AsDouble(96); }
            set { SetAsDouble(96, value); }
        }

        [AdminDBName("TB")]
        public double Contribution_margin
        { // 97
            get { return AsDouble(97); }
            set { SetAsDouble(97, value); }
        }

        [AdminDBName("VAERDE")]
        public double Value
        { // 98
            get { return AsDouble(98); }
            set { SetAsDouble(98, value); }
        }

        [AdminDBName("LOKANM")]
        public string Local_remark
        { // 100
            get { return AsString(100); }
            set { SetAsString(100, value); }
        }

        /// <summary>
        /// The credit copy number and what (101, 102) are ints stored via SetAsDouble. After 102
        /// the mapped numbering jumps to 105.
        /// </summary>
        [AdminDBName("KREDKOPIANR")]
        public int Credit_invoice_copy_number
        { // 101
            get { return AsInteger(101); }
            set { SetAsDouble(101, value); }
        }

        [AdminDBName("KREDKOPIAVAD")]
        public int Credit_invoice_copy_what
        { // 102
            get { return AsInteger(102); }
            set { SetAsDouble(102, value); }
        }

        [AdminDBName("EANLOC")]
        public string Eanloc
        { // 105
            get { return AsString(105); }
            set { SetAsString(105, value); }
        }

        [AdminDBName("LEVEANLOC")]
        public string Delivery_eanloc
        { // 106
            get { return AsString(106); }
            set { SetAsString(106, value); }
        }

        /// <summary>
        /// Dispatcher (107) is a string code, the same type as the Id of the Dispatcher model.
        /// </summary>
        [AdminDBName("SPEDITOR")]
        public string Dispatcher
        { // 107
            get { return AsString(107); }
            set { SetAsString(107, value); }
        }

        [AdminDBName("KREDLAGERPAV")]
        public bool Credit_note_storage_affect
        { // 108
            get { return AsBoolean(108); }
            set { SetAsBoolean(108, value); }
        }

        [AdminDBName("OCRNR")]
        public string Ocr_number
        { // 109
            get { return AsString(109); }
            set { SetAsString(109, value); }
        }

        /// <summary>
        /// Code_of_country (110) and Delivery_code_of_country (111) are stored apart from the
        /// country names in 20 and 26 and are written independently of them.
        /// </summary>
        [AdminDBName("LANDKOD")]
        public string Code_of_country
        { // 110
            get { return AsString(110); }
            set { SetAsString(110, value); }
        }

        [AdminDBName("LEVLANDKOD")]
        public string Delivery_code_of_country
        { // 111
            get { return AsString(111); }
            set { SetAsString(111, value); }
        }

        /// <summary>
        /// Invoice_base (112) is an int stored through SetAsDouble, like the other whole-number
        /// fields, so 3 is written as 3.0.
        /// </summary>
        [AdminDBName("FAKTUNDERLAG")]
        public int Invoice_base
        { // 112
            get { return AsInteger(112); }
            set { SetAsDouble(112, value); }
        }

        /// <summary>
        /// Contractnr (113) is a string even though its name suggests a number, so it is written
        /// with SetAsString, not SetAsDouble.
        /// </summary>
        [AdminDBName("AVTALSNR")]
        public string Contractnr
        { // 113
            get { return AsString(113); }
            set { SetAsString(113, value); }
        }

        [AdminDBName("TOTFRAKTVIKT")]
        public double Tot_shipwt
        { // 114
            get { return AsDouble(114); }
            set { SetAsDouble(114, value); }
        }

        /// <summary>
        /// Document_date3 (115) is a third date, separate from 8 and 9, using the same SetAsDate
        /// and AsDateTime pair.
        /// </summary>
        [AdminDBName("DAT3")]
        public DateTime Document_date3
        { // 115
            get { return AsDateTime(115); }
            set { SetAsDate(115, value); }
        }

        [AdminDBName("BYGGTJAENST")]
        public bool Buildservice
        { // 116
            get { return AsBoolean(116); }
            set { SetAsBoolean(116, value); }
        }

        /// <summary>
        /// Last_payment (117) is a date field. Field 119 after Cash_receipt has no property, so the
        /// next mapped field is 120.
        /// </summary>
        [AdminDBName("SENBETDAT")]
        public DateTime Last_payment
        { // 117
            get { return AsDateTime(117); }
            set { SetAsDate(117, value); }
        }

        [AdminDBName("KONTANTKVITTO")]
        public bool Cash_receipt
        { // 118
            get { return AsBoolean(118); }
            set { SetAsBoolean(118, value); }
        }

        [AdminDBName("NEDSPENSAVG")]
        public bool Reduced_general_pension_fee
        { // 120
            get { return AsBoolean(120); }
            set { SetAsBoolean(120, value); }
        }

        [AdminDBName("SKAPADINVCOM")]
        public bool Created_invcom
        { // 121
            get { return AsBoolean(121); }
            set { SetAsBoolean(121, value); }
        }

        [AdminDBName("SKAPADSKICKAD")]
        public bool Created_send
        { // 122
            get { return AsBoolean(122); }
            set { SetAsBoolean(122, value); }
        }

        [AdminDBName("SKAPADMOTTAGEN")]
        public bool Created_received
        { // 123
            get { return AsBoolean(123); }
            set { SetAsBoolean(123, value); }
        }

        /// <summary>
        /// Tax reduction fields 124 to 132 skip 126 and 128. The flags are booleans, the amounts in
        /// 127 and 132 are doubles, and the identity number and property description in 130 and 131
        /// are strings.
        /// </summary>
        [AdminDBName("SKATTRED")]
        public bool Tax_reduction_included
        { // 124
            get { return AsBoolean(124); }
            set { SetAsBoolean(124, value); }
        }

        [AdminDBName("SKATTREDMAN")]
        public bool Tax_reduction_manually
        { // 125
            get { return AsBoolean(125); }
            set { SetAsBoolean(125, value); }
        }

        [AdminDBName("SKATTREDBELOPP")]
        public double Tax_reduction
        { // 127
            get { return AsDouble(127); }
            set { SetAsDouble(127, value); }
        }

        [AdminDBName("SKATTREDBYGG")]
        public bool Tax_reduction_building_work
        { // 129
            get { return AsBoolean(129); }
            set { SetAsBoolean(129, value); }
        }

        [AdminDBName("SKATTREDBRFORGNR")]
        public string Tax_reduction_housing_cooperative_identity_number
        { // 130
            get { return AsString(130); }
            set { SetAsString(130, value); }
        }

        [AdminDBName("SKATTREDFASTIGHET")]
        public string Tax_reduction_description_of_property
        { // 131
            get { return AsString(131); }
            set { SetAsString(131, value); }
        }

        [AdminDBName("SKATTREDATTBETALA")]
        public double Tax_reduction_amount_to_pay
        { // 132
            get { return AsDouble(132); }
            set { SetAsDouble(132, value); }
        }

        /// <summary>
        /// Timestamp has no setter and reads through AsTimeStamp rather than AsDateTime, so the
        /// model exposes it read-only. Field 133 just before it is not mapped.
        /// </summary>
        [AdminDBName("TIMESTAMP")]
        public DateTime Timestamp
        { // 134
            get { return AsTimeStamp(134); }
        }

        [AdminDBName("ERREFSIGN")]
        public string Customer_reference_sign
        { // 135
            get { return AsString(135); }
            set { SetAsString(135, value); }
        }

        /// <summary>
        /// Delivery_id (136) is an int written via SetAsDouble. It is a numeric id stored apart
        /// from the delivery address strings in 21 to 26.
        /// </summary>
        [AdminDBName("LEVADRID")]
        public int Delivery_id
        { // 136
            get { return AsInteger(136); }
            set { SetAsDouble(136, value); }
        }

        [AdminDBName("ORDERUNDERLAG")]
        public int Order_base
        { // 137
            get { return AsInteger(137); }
            set { SetAsDouble(137, value); }
        }

        /// <summary>
        /// Order_base_type (138) is a string, while Order_base (137) before it is an int.
        /// </summary>
        [AdminDBName("ORDERUNDERLAGTYP")]
        public string Order_base_type
        { // 138
            get { return AsString(138); }
            set { SetAsString(138, value); }
        }

        [AdminDBName("ELEKTRREF")]
        public string Electronic_reference
        { // 139
            get { return AsString(139); }
            set { SetAsString(139, value); }
        }

        /// <summary>
        /// The three print options (140 to 142) are ints for the document, the delivery note and
        /// the extra document. They are read with AsInteger and written with SetAsDouble, so 1 is
        /// stored as 1.0.
        /// </summary>
        [AdminDBName("UTSKRIFTSVAL")]
        public int PrintOption
        { // 140
            get { return AsInteger(140); }
            set { SetAsDouble(140, value); }
        }

        [AdminDBName("UTSKRIFTSVALFS")]
        public int PrintOption_DeliveryNote
        { // 141
            get { return AsInteger(141); }
            set { SetAsDouble(141, value); }
        }

        [AdminDBName("UTSKRIFTSVALEXTRA")]
        public int PrintOption_Extra_document
        { // 142
            get { return AsInteger(142); }
            set { SetAsDouble(142, value); }
        }

        /// <summary>
        /// Electronic_invoice_attachment (143) is the highest field number this model maps, stored
        /// as a string.
        /// </summary>
        [AdminDBName("EFAKTBILAGA")]
        public string Electronic_invoice_attachment
        { // 143
            get { return AsString(143); }
            set { SetAsString(143, value); }
        }
    }
}
