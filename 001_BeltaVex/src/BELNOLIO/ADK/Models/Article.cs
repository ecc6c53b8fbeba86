using System;
using BELNOLIO.Adk.Attributes;
using static AdkNet4Wrapper.Api;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Artiklar
    /// One record in ART
    /// </summary>
    [AdminDBTableName("ART")]
    [Category("Artiklar")]
    public class Article : AdkModel
    {
        /// <summary>
        /// Binds this model to the article table, so every index passed to AsString, AsDouble,
        /// AsBoolean and AsTimeStamp below is a field position in that table. The positions are not
        /// in declaration order, so never renumber a property to match its place in the file.
        /// </summary>
        public Article() : base(AdkTables.Article)
        {
            // Records are read in primary key order, that is by article number, unless a caller
            // changes AdkSortOrder after construction.
            this.AdkSortOrder = ADK_SORT_ORDER.ADK_SORT_ORDER_BY_PRIMARY_KEY;
        }

        /// <summary>
        /// Artikelnummer (Primary key)
        /// Character type: Character(20)
        /// </summary>
        [AdminDBName("ARTNR")]
        [Description("Artikelnummer")]
        [Display(Name = "Artikelnr",ShortName = "Artnr")]
        public string Number
        { // 0
            // Field 0 is the primary key (Character(20)). Whether a value longer than 20
            // characters is cut off or rejected is decided by SetAsString, not here.
            get { return this.AsString(0); }
            // Changing the primary key on a loaded record changes which article the record
            // identifies. ArticleNumber reads through this same field.
            set { this.SetAsString(0, value); }
        }
        /// <summary>
        /// Benämning
        /// Character type: Character(30)
        /// </summary>
        [AdminDBName("BENAEMN")]
        [Description("Benämning")]
        [Display(Name = "Benämning",ShortName = "Ben 1")]
        public string Name
        { // 1
            get { return this.AsString(1); }
            set { this.SetAsString(1, value); }
        }
        /// <summary>
        /// Annan benämning
        /// Character type: Character(30)
        /// </summary>
        [AdminDBName("BENAEMN_X")]
        [Description("Annan benämning")]
        [Display(Name = "Benämning 2",ShortName = "Ben2")]
        public string Name_x
        { // 2
            get { return this.AsString(2); }
            set { this.SetAsString(2, value); }
        }
        /// <summary>
        /// Kortnamn
        /// Character type: Character(30)
        /// </summary>
        [AdminDBName("KORTNAMN")]
        [AdminVersion(2000)]
        [Description("Kortnamn")]
        [Display(Name = "Kortnamn",ShortName = "Kort")]
        public string Short_name
        { // 3
            get { return this.AsString(3); }
            set { this.SetAsString(3, value); }
        }
        /// <summary>
        /// Grupp
        /// Character type: Character(15)
        /// </summary>
        [AdminDBName("ARTGRP")]
        [Display(Name = "Artikelgrupp",ShortName = "Artgrupp")]
        [Description("Grupp")]
        public string Group
        { // 4
            get { return this.AsString(4); }
            set { this.SetAsString(4, value); }
        }
        /// <summary>
        /// Konteringskod
        /// Character type: Character(9)
        /// </summary>
        [Description("Konteringskod")]
        [AdminDBName("KONTKOD")]
        [Display(Name = "Konteringskod", ShortName = "Kontering")]
        public string Accounting_code
        { // 5
            get { return this.AsString(5); }
            set { this.SetAsString(5, value); }
        }
        /// <summary>
        /// Lagervara
        /// Character type: Logical
        /// </summary>
        [AdminDBName("LAGERVARA")]
        [Description("Lagervara")]
        [Display(Name = "Lagervara",ShortName = "Lagervara")]
        public bool Stock_goods
        { // 6
            get { return this.AsBoolean(6); }
            set { this.SetAsBoolean(6, value); }
        }
        /// <summary>
        /// Enhet
        /// Character type: Character(5)
        /// </summary>
        [AdminDBName("ENHKOD")]
        [Display(Name = "Enhet",ShortName = "Enh")]
        [Description("Enhet")]
        public string Unit_code
        { // 7
            get { return this.AsString(7); }
            set { this.SetAsString(7, value); }
        }
        /// <summary>
        /// Sorteringsbegrepp
        /// Character type: Character(9)
        /// </summary>
        [Description("Sorteringsbegrepp")]
        [AdminDBName("SORTBEGR")]
        [Display(Name = "Sorterinsbegrepp",ShortName = "Sortbegr")]
        public string Sort_order
        { // 8
            get { return this.AsString(8); }
            set { this.SetAsString(8, value); }
        }
        /// <summary>
        /// I lager
        /// Character type: Double
        /// </summary>
        [Description("I lager")]
        [AdminDBName("ILAGER")]
        [Display(Name = "I lager",ShortName = "Ilager")]
        public double Quantity_in_stock
        { // 9
            get { return this.AsDouble(9); }
            set { this.SetAsDouble(9, value); }
        }
        /// <summary>
        /// Reserverat
        /// Character type: Double
        /// </summary>
        [Description("Reserverat")]
        [AdminDBName("RESANT")]
        [Display(Name = "Reserverat antal", ShortName = "Resant")]
        [AdminVersion(1000)]
        public double Quantity_reserved
        { // 10
            // Read-only, so the reserved quantity can be read but never set through this model. It
            // is flagged AdminVersion(1000), unlike the stock level limits below, which are
            // flagged AdminVersion(2000).
            get { return this.AsDouble(10); }
            
        }
        /// <summary>
        /// Beställningspunkt
        /// Character type: Double
        /// </summary>
        [Description("Beställningspunkt")]
        [AdminDBName("BESTPKT")]
        [Display(Name = "Beställningspunkt", ShortName = "Bestpnkt")]
        [AdminVersion(2000)]
        public double Order_point
        { // 11
            get { return this.AsDouble(11); }
            set { this.SetAsDouble(11, value); }
        }
        /// <summary>
        /// Minsta order
        /// Character type: Double
        /// </summary>
        [Description("Minsta order")]
        [AdminDBName("MINBESTAL")]
        [Display(Name = "Minsta beställning", ShortName = "Min best")]
        [AdminVersion(2000)]
        public double Minimum_order
        { // 12
            get { return this.AsDouble(12); }
            set { this.SetAsDouble(12, value); }
        }
        /// <summary>
        /// Maxnivå i lager
        /// Character type: Double
        /// </summary>
        [Description("Maxnivå i lager")]
        [AdminDBName("MAXNIVA")]
        [AdminVersion(2000)]
        [Display(Name = "Max nivå", ShortName = "Max")]
        public double Maximum_order
        { // 13
            get { return this.AsDouble(13); }
            set { this.SetAsDouble(13, value); }
        }
        /// <summary>
        /// Beställt antal
        /// Character type: Double
        /// </summary>
        [Description("Beställt antal")]
        [AdminDBName("INKBEST")]
        [Display(Name = "Beställt antal", ShortName = "Bestant")]
        [AdminVersion(2000)]
        public double Ordered_quantity
        { // 14
            // Read-only. The ordered quantity is exposed for reading only, like the reserved
            // quantity.
            get { return this.AsDouble(14); }
            
        }
        /// <summary>
        /// Normal leveranstid
        /// Character type: Double
        /// </summary>
        [Description("Normal leveranstid")]
        [AdminDBName("INKLEVTID")]
        [AdminVersion(1000)]
        [Display(Name = "Leveranstid", ShortName = "Levtid")]
        public double Time_of_delivery
        { // 15
            get { return this.AsDouble(15); }
            set { this.SetAsDouble(15, value); }
        }
        /// <summary>
        /// Lagerplats
        /// Character type: Character(8)
        /// </summary>
        [Description("Lagerplats")]
        [AdminDBName("LAGERPL")]
        [AdminVersion(1000)]
        [Display(Name = "Lagerplats", ShortName = "Lagerpl")]
        public string Place_in_stock
        { // 16
            get { return this.AsString(16); }
            set { this.SetAsString(16, value); }
        }
        /// <summary>
        /// Vikt
        /// Character type: Double
        /// </summary>
        [Description("Vikt")]
        [AdminDBName("VIKT")]
        [AdminVersion(2000)]
        [Display(Name = "Vikt",ShortName = "Vikt")]
        public double Weight
        { // 17
            get { return this.AsDouble(17); }
            set { this.SetAsDouble(17, value); }
        }
        /// <summary>
        /// Volym
        /// Character type: Double
        /// </summary>
        [Description("Volym")]
        [AdminDBName("VOLYM")]
        [AdminVersion(2000)]
        [Display(Name = "Vol",ShortName = "Volym")]
        public double Volume
        { // 18
            get { return this.AsDouble(18); }
            set { this.SetAsDouble(18, value); }
        }
        /// <summary>
        /// Huvudleverantör
        /// Character type: Character(10)
        /// </summary>
        [Description("Huvudleverantör")]
        [AdminDBName("LEVNR1")]
        [AdminVersion(1000)]
        [Display(Name = "Huvudleverantör", ShortName = "Huvudlev")]
        public string Supplier_number
        { // 19
            get { return this.AsString(19); }
            set { this.SetAsString(19, value); }
        }
        /// <summary>
        /// Senaste fakturadatum
        /// Character type: DateTime
        /// </summary>
        [Description("Senaste fakturadatum")]
        [AdminDBName("FKTDAT")]
        public string Invoice_date
        { // 20
            // Described as a DateTime field, but it is read as a string, so callers get the text
            // form and must parse it themselves. It has no setter.
            get { return this.AsString(20); }
        }
        /// <summary>
        /// Inventeringsdatum
        /// Character type: DateTime
        /// </summary>
        [Description("Inventeringsdatum")]
        [AdminDBName("INVDAT")]
        [AdminVersion(1000)]
        public string Inventory_date
        { // 21
            // Read as a string even though the field is a date, the same as Invoice_date. The
            // typed stocktaking date supplied during import is TMPINVDAT.
            get { return this.AsString(21); }
        }
        /// <summary>
        /// Inventeringsdifferens
        /// Character type: Double
        /// </summary>
        [Description("Inventeringsdifferens")]
        [AdminDBName("INVDIFF")]
        [AdminVersion(1000)]
        public double Inventory_difference
        { // 23
            // Field 23 is declared before field 22 (Inventory_quantity). The index, not the order
            // of properties, decides which value is returned.
            get { return this.AsDouble(23); }
        }
        /// <summary>
        /// Inventerat antal
        /// Character type: Double
        /// </summary>
        [Description("Inventerat antal")]
        [AdminDBName("INVANTAL")]
        [AdminVersion(1000)]
        public double Inventory_quantity
        { // 22
            // Field 22 holds the counted quantity. It is read-only here, and counts supplied by an
            // import go into TMPINVANT or TMPILAGER instead.
            get { return this.AsDouble(22); }
        }
        /// <summary>
        /// Inventerng ackumulerat antal
        /// Character type: Double
        /// </summary>
        [Description("Inventering ackumulerat antal")]
        [AdminDBName("INVDIFFACK")]
        [AdminVersion(1000)]
        public double Inventory_accumulate
        { // 24
            get { return this.AsDouble(24); }
        }
        /// <summary>
        /// Senaste inköpspris
        /// Character type: Double
        /// </summary>
        [Description("Senaste inköpspris")]
        [AdminDBName("SENINKPRIS")]
        [AdminVersion(1000)]
        public double Last_purchase_price
        { // 25
            get { return this.AsDouble(25); }
        }
        /// <summary>
        /// Ej restnotera artikel
        /// Character type: Logical
        /// </summary>
        [Description("Restnotera ej")]
        [AdminDBName("RESTN_EJ")]
        [AdminVersion(2000)]
        public bool Note_of_outstanding_articles
        { // 26
            get { return this.AsBoolean(26); }
            set { this.SetAsBoolean(26, value); }
        }
        /// <summary>
        /// Ursprungsland
        /// Character type: Character(20)
        /// </summary>
        [Description("Ursprungsland")]
        [AdminDBName("URSPRLAND")]
        [AdminVersion(2000)]
        [Display(Name = "Urpsrungsland", ShortName = "Land")]
        public string Land_of_origin
        { // 27
            get { return this.AsString(27); }
            set { this.SetAsString(27, value); }
        }
        /// <summary>
        /// Exportkod
        /// Character type: Character(10)
        /// </summary>
        [Description("Exportkod")]
        [AdminDBName("EXPORTKOD")]
        [AdminVersion(2000)]
        [Display(Name = "Exportkod",ShortName = "Export")]
        public string Export_code
        { // 28
            get { return this.AsString(28); }
            set { this.SetAsString(28, value); }
        }
        /// <summary>
        /// Anmärkning 1
        /// Character type: Character(35)
        /// </summary>
        [Description("Anmärkning 1")]
        [AdminDBName("ANM1")]
        [Display(Name = "Anmärkning 1", ShortName = "Anm1")]
        public string Remark1
        { // 29
            get { return this.AsString(29); }
            set { this.SetAsString(29, value); }
        }
        /// <summary>
        /// Anmärkning 2
        /// Character type: Character(35)
        /// </summary>
        [Description("Anmärkning 2")]
        [AdminDBName("ANM2")]
        [Display(Name = "Anmärkning 2", ShortName = "Anm2")]
        public string Remark2
        { // 30
            get { return this.AsString(30); }
            set { this.SetAsString(30, value); }
        }
        /// <summary>
        /// Sökväg till dokument
        /// Character type: Character(50)
        /// </summary>
        [Description("Sökväg till dokument")]
        [AdminDBName("DOKUMENT")]
        [Display(Name = "Dokument",ShortName = "Dok")]
        public string Document_path
        { // 31
            get { return this.AsString(31); }
            set { this.SetAsString(31, value); }
        }
        /// <summary>
        /// Ackumulerad omsättning i året i paket
        /// </summary>
        [Description("Ackumulerad omsättning i år i paket")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Accumulate_turnover_parcel_this_year
        { // 49
            // This and the other accumulated, contribution and calculated properties marked
            // AdminDBName(null) have no column name. They are reached only through their field
            // index.
            get { return this.AsDouble(49); }
        }
        /// <summary>
        /// Ackumumerat kvantitet i år i paket
        /// </summary>
        [Description("Ackumumerat kvantitet i år i paket")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Accumulated_quantity_parcel_this_year
        { // 53
            get { return this.AsDouble(53); }
        }
        /// <summary>
        /// Ackumulerat omsättning totalt i år
        /// </summary>
        [Description("Ackumulerat omsättning totalt i år")]
        [AdminDBName(null)]
        public double Accumulate_turnover_total_this_year
        { // 50
            // Field 50, the total this year, has no AdminVersion attribute, unlike the parcel and
            // quantity totals around it that carry AdminVersion(2000).
            get { return this.AsDouble(50); }
        }
        /// <summary>
        /// Ackumulerad antal totalt i år
        /// </summary>
        [Description("Ackumulerad antal totalt i år")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Accumulated_quantity_total_this_year
        { // 54
            get { return this.AsDouble(54); }
        }
        /// <summary>
        /// Ackumulerad omsättning i året i inhemsk valutaa
        /// Character type: Double
        /// </summary>
        [Description("Ackumulerad omsättning i året i inhemsk valuta")]
        [AdminDBName("ACKOMS")]
        public double Accumulated_turnover_this_year
        { // 32
            get { return this.AsDouble(32); }
        }
        /// <summary>
        /// Ackumulerat antal i år
        /// Character type: Double
        /// </summary>
        [Description("Inventeringsdatum")]
        [AdminDBName("ACKANT")]
        public double Accumulated_quantity_this_year
        { // 34
            get { return this.AsDouble(34); }
        }
        /// <summary>
        /// Ackumulerad omsättning föregående år
        /// Character type: Double
        /// </summary>
        [Description("Ackumulerad omsättning föregående år")]
        [AdminDBName("ACKOMS_F")]
        public double Accumulated_turnover_last_year
        { // 33
            get { return this.AsDouble(33); }
        }
        /// <summary>
        /// Ackumulerat antal föregående år
        /// Character type: Double
        /// </summary>
        [Description("Inventeringsdatum")]
        [AdminDBName("ACKANT_F")]
        public double Accumulated_quantity_last_year
        { // 35
            get { return this.AsDouble(35); }
        }
        /// <summary>
        /// Ackumulerad total omsättning föregående år
        /// </summary>
        [Description("Ackumulerad total omsättning föregående år")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Accumulate_turnover_total_last_year
        { // 52
            get { return this.AsDouble(52); }
        }
        /// <summary>
        /// Ackumulerat antal föregående år
        /// </summary>
        [Description("Ackumulerat antal föregående år")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Accumulated_quantity_total_last_year
        { // 56
            get { return this.AsDouble(56); }
        }
        /// <summary>
        /// Ackumulerad kvantitet förra året i paket
        /// </summary>
        [Description("Ackumulerad kvantitet förra året i paket")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Accumulated_quantity_parcel_last_year
        { // 55
            get { return this.AsDouble(55); }
        }
        /// <summary>
        /// Ackumulerad omsättning föregående år i paket
        /// </summary>
        [Description("Ackumulerad omsättning föregående år i paket")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Accumulate_turnover_parcel_last_year
        { // 51
            get { return this.AsDouble(51); }
        }
        /// <summary>
        /// Utgående artikel
        /// Character type: Logical
        /// </summary>
        [Description("Utgående artikel")]
        [AdminDBName("UTGAAENDE")]
        public bool Closing_flag
        { // 38
            get { return this.AsBoolean(38); }
            set { this.SetAsBoolean(38, value); }
        }
        /// <summary>
        /// Kalkyl frakt 
        /// Character type: Double
        /// </summary>
        [Description("Kalkyl frakt")]
        [AdminDBName("KLK_FRAKT")]
        [AdminVersion(1000)]
        public double Estimated_cargo_fee
        { // 40
            get { return this.AsDouble(40); }
            set { this.SetAsDouble(40, value); }
        }
        /// <summary>
        /// Kalkyl övrigt
        /// Character type: Double
        /// </summary>
        [Description("Kalkyl övrigt")]
        [AdminDBName("KLK_OEVR")]
        [AdminVersion(1000)]
        public double Estimated_other
        { // 41
            get { return this.AsDouble(41); }
            set { this.SetAsDouble(41, value); }
        }
        /// <summary>
        /// Kalkyl inköpspris
        /// Character type: Double
        /// </summary>
        [Description("Kalkyl inköpspris")]
        [AdminDBName("KLK_INPRIS")]
        [AdminVersion(1000)]
        public double Estimated_purchase_price
        { // 39
            get { return this.AsDouble(39); }
            set { this.SetAsDouble(39, value); }
        }
        /// <summary>
        /// Kalkylpris summa
        /// </summary>
        [Description("Kalkylpris summa")]
        [AdminDBName(null)]
        [AdminVersion(1000)]
        public double Estimated_total_purchase_price
        { // 46
            // Field 46 is read-only and has no column name. It is declared after the three
            // calculation inputs at fields 39, 40 and 41.
            get { return this.AsDouble(46); }
        }
        /// <summary>
        /// Lagervärde
        /// Character type: Double
        /// </summary>
        [Description("Lagervärde")]
        [AdminDBName("LVAERDE")]
        public double Stock_value
        { // 42
            get { return this.AsDouble(42); }
        }
        /// <summary>
        /// Inaktivt lagervärde
        /// Character type: Logical
        /// </summary>
        [Description("Inaktivt lagervärde")]
        [AdminDBName("LVAERDE_FL")]
        public bool Stock_value_inactive
        { // 43
            // Field 43 is a logical flag for the stock value. It is read-only, like Stock_value at
            // field 42.
            get { return this.AsBoolean(43); }
        }
        /// <summary>
        /// Prislista
        /// Character type: Character(10)
        /// </summary>
        [Description("Prislista")]
        [AdminDBName(null)]
        public string Price_list
        { // 44
            // Field 44 names the price list that Price refers to. Both fields can be written and
            // neither has a column name, so set the list before reading or writing Price.
            get { return this.AsString(44); }
            set { this.SetAsString(44,value);}
        }
        /// <summary>
        /// Pris i angiven prislista
        /// Character type: Double
        /// </summary>
        [Description("Pris i angiven prislista")]
        [AdminDBName(null)]
        public double Price
        { // 45
            // Field 45 is the price in the price list named by Price_list at field 44. Read it
            // only after choosing that list.
            get { return this.AsDouble(45); }
            set { this.SetAsDouble(45, value); }
        }
        /// <summary>
        /// Disponibelt
        /// Character type: Double
        /// </summary>
        [Description("Disponibelt")]
        [AdminDBName(null)]
        [AdminVersion(1000)]
        public double Disposable_in_stock
        { // 47
            // Field 47 is the quantity available, read-only with no column name. It is a separate
            // field, not a difference computed here from Quantity_in_stock and Quantity_reserved.
            get { return this.AsDouble(47); }
        }
        /// <summary>
        /// Omsättningshastighet föregående år
        /// </summary>
        [Description("Omsättningshastighet föregående år")]
        [AdminDBName(null)]
        [AdminVersion(1000)]
        public string Turnover_rate
        { // 48
            // The turnover rate is returned as a string, not a double, so callers must parse it
            // before doing arithmetic.
            get { return this.AsString(48); }
        }
        /// <summary>
        /// Täckningsgrad förra året
        /// </summary>
        [Description("Täckningsgrad förra året")]
        [AdminDBName(null)]
        public double Contribution_degree_last_year
        { // 64
            get { return this.AsDouble(64); }
        }
        /// <summary>
        /// Täckningsgrad i paket förra året
        /// </summary>
        [Description("Täckningsgrad i paket förra året")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Contribution_degree_parcel_last_year
        { //65
            get { return this.AsDouble(65); }
        }
        /// <summary>
        /// Täckningsgrad i paket i år
        /// </summary>
        [Description("Täckningsgrad i paket i år")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Contribution_degree_parcel_this_year
        { // 62
            get { return this.AsDouble(62); }
        }
        /// <summary>
        /// Täckningsgrad i år
        /// </summary>
        [Description("Täckningsgrad i år")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Contribution_degree_this_year
        { // 61
            get { return this.AsDouble(61); }
        }
        /// <summary>
        /// Täckningsgrad, totalt förra året
        /// </summary>
        [Description("Täckningsgrad, totalt förra året")]
        [AdminDBName(null)]
        public double Contribution_degree_total_last_year
        { //66
            get { return this.AsDouble(66); }
        }
        /// <summary>
        /// Täckningsgrap, totalt i år
        /// </summary>
        [Description("Täckningsgrad, totalt i år")]
        [AdminDBName(null)]
        public double Contribution_degree_total_this_year
        { // 63
            get { return this.AsDouble(63); }
        }
        /// <summary>
        /// Täckningsbidrag i inhemsk valuta, förra året
        /// </summary>
        [Description("Täckningsbidrag i inhemsk valuta, förra året")]
        [AdminDBName("TBBEL_F")]
        public double Contribution_margin_last_year
        { // 37
            get { return this.AsDouble(37); }
        }
        /// <summary>
        /// Täckningsbidrag föregående år i paket
        /// </summary>
        [Description("Täckningsbidrag föregående år i paket")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Contribution_margin_parcel_last_year
        { // 59
            get { return this.AsDouble(59); }
        }
        /// <summary>
        /// Täckningsbidrag i paket
        /// </summary>
        [Description("Täckningsbidrag i paket")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Contribution_margin_parcel_this_year
        { // 57
            get { return this.AsDouble(57); }
        }
        /// <summary>
        /// Täckningsbidrag i kronor i år)
        /// </summary>
        [Description("Täckningsbidrag i kronor i år)")]
        [AdminDBName("TBBEL")]
        public double Contribution_margin_this_year
        { // 36
            get { return this.AsDouble(36); }
        }
        /// <summary>
        /// Täckningsbidrag föregående år
        /// </summary>
        [Description("Täckningsbidrag föregående år")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Contribution_margin_total_last_year
        { // 60
            get { return this.AsDouble(60); }
        }
        /// <summary>
        /// Täckningsbidrag
        /// </summary>
        [Description("Täckningsbidrag")]
        [AdminDBName(null)]
        [AdminVersion(2000)]
        public double Contribution_margin_total_this_year
        { // 58
            get { return this.AsDouble(58); }
        }
        /// <summary>
        /// Streckkod
        /// Character type: Character(30)
        /// </summary>
        [Description("Streckkod")]
        [AdminDBName("STRECKKOD")]
        [Display(Name = "Streckkod",ShortName = "Streckkod")]
        public string Bar_code
        { // 67
            get { return this.AsString(67); }
            set { this.SetAsString(67, value); }
        }
        /// <summary>
        /// Streckkodstyp
        /// Character type: Character(2)
        /// </summary>
        [Description("Streckkodstyp")]
        [AdminDBName("STRKODTYP")]
        public double Bar_code_type
        { // 68
            get { return this.AsDouble(68); }
            set { this.SetAsDouble(68, value); }
        }
        /// <summary>
        /// Paketartikel
        /// Character type: Logical
        /// </summary>
        [Description("Paketartikel")]
        [AdminDBName(null)]
        public bool Parcel
        { // 69
            // The parcel flag at field 69 is read-only and has no column name. It is not derived
            // here from Type or Type_of_article.
            get { return this.AsBoolean(69); }
        }
        /// <summary>
        /// Typ
        /// Character type: Character(1)
        /// </summary>
        [Description("Typ")]
        [AdminDBName("ARTTYP")]
        public string Type
        { // 70
            get { return this.AsString(70); }
            set { this.SetAsString(70, value); }
        }
        /// <summary>
        /// Webbshopsartikel
        /// Character type: Logical
        /// </summary>
        [Description("Webbshopsartikel")]
        [AdminDBName("WEBSHOP")]
        [Display(Name = "Webshopsartikel",ShortName = "Web")]
        public bool Webshop
        { // 71
            get { return this.AsBoolean(71); }
            set { this.SetAsBoolean(71, value); }
        }
        /// <summary>
        /// Bild
        /// Character type: Character(30)
        /// </summary>
        [Description("Bild")]
        [AdminDBName("BILD")]
        public string Image_path
        { // 72
            // The image path at field 72 can only be read through this model. Document_path, by
            // contrast, has a setter.
            get { return this.AsString(72); }
        }
        /// <summary>
        /// Ursprungsland
        /// Character type: Character(5)
        /// </summary>
        [Description("Ursprungsland")]
        [AdminDBName("URSLANDKOD")]
        [AdminVersion(2000)]
        [Display(Name = "Urpsrungslandskod",ShortName = "Landkod")]
        public string Land_of_origin_code
        { // 73
            get { return this.AsString(73); }
            set { this.SetAsString(73, value); }
        }
        /// <summary>
        /// Typ paket eller struktur)
        /// Character type: Character(1)
        /// </summary>
        [Description("Typ paket eller struktur)")]
        [AdminDBName("ARTTYP")]
        public string Type_of_article
        { // 74
            // Field 74 is read-only and shares the ARTTYP column name with Type at field 70. Reads
            // and writes go by index, so the two properties use different fields.
            get { return this.AsString(74); }
        }
        /// <summary>
        /// Timestamp
        /// </summary>
        [Description("Timestamp")]
        [AdminDBName("TIMESTAMP")]
        public DateTime Timestamp
        { // 75
            // The timestamp is read with AsTimeStamp rather than as a string, so it comes back as
            // a DateTime. It has no setter.
            get { return this.AsTimeStamp(75); }
        }
        /// <summary>
        /// Artikel Inaktiv
        /// Logical
        /// </summary>
        [Description("Inaktiv")]
        [AdminDBName("INAKTIV")]
        [Display(Name = "Inaktiv",ShortName = "Inaktiv")]
        public bool Inactive
        { // 76
            // Active is the negation of this field. Setting Active to true writes false here, and
            // the reverse.
            get { return this.AsBoolean(76); }
            set { this.SetAsBoolean(76, value); }
        }
        /// <summary>
        /// ID-account to tax reduction
        /// </summary>
        [Description("Husarbetstypid")]
        [AdminDBName("H_TYPID")]
        public string Tax_reduction_types_id
        {
            // Field 77 has no index marker on its brace. It is the highest index used in this
            // model.
            get { return this.AsString(77); }
            set { this.SetAsString(77, value); }
        }

        #region non-db-properties

        #region *** Description names for some standard properties ***
        /// <summary>
        /// Artikelnummer
        /// </summary>
        [Description("Artikelnummer")]
        public string ArticleNumber
        { get { return this.Number; } }
        /// <summary>
        /// Artikelbenämning
        /// </summary>
        [Description("Benämning")]
        public string ArticleName
        { get { return this.Name; } }
        /// <summary>
        /// Artikel aktiv
        /// </summary>
        [Description("Aktiv")]
        public bool Active
        { get { return !this.Inactive; } set { this.Inactive = !value; } }
        #endregion
        #region InventoryImport
        /// <summary>
        /// Inventerat antal, fält för inventeringsimport
        /// Tempory variable
        /// </summary>
        [AdminDBName("TMPINVANT")]
        [Description("Inventerat antal, inmatat")]
        public string TMPINVANT { get; set; }
        /// <summary>
        /// Inventerings datum, fält för inventeringsimport
        /// Tempory variable
        /// </summary>
        [AdminDBName("TMPINVDAT")]
        [Description("Inventerings datum, inmatat")]
        public DateTime? TMPINVDAT { get; set; }
        /// <summary>
        /// Inventerat lager, fält för inventeringsimport
        /// Tempory variable
        /// </summary>
        [AdminDBName("TMPILAGER")]
        [Description("Inventerad lager, inmatat")]
        public double? TMPILAGER { get; set; }
        #endregion
        /// <summary>
        /// Senaste prisändring
        /// </summary>
        [AdminDBName("PRISAENDAT")]
        [Description("Senaste prisändring")]
        public DateTime? PRISAENDAT { get; set; }
        /// <summary>
        /// Inventeringsflagga, senaste inventeringsdatum
        /// </summary>
        [AdminDBName("INVFLG")]
        [Description("Inventeringsflagga")]
        public DateTime? INVFLG { get; set; }
        /// <summary>
        /// Senaste bakdatumsändring
        /// </summary>
        [AdminDBName("BAKDAT")]
        [Description("BAKDAT")]
        public bool? BAKDAT { get; set; }
        #endregion
    }
}
