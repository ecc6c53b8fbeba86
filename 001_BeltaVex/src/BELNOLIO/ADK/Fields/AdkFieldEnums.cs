namespace BELNOLIO.Adk
{
    // Field numbers of the ADK tables whose models name these enums without importing
    // BELNOLIO.MRF.Adk (Unit, Customer_Article, ArticleParcel, DeliveryAddress, PackageModel,
    // PackageRowModel). A model passes (int)member as the field number.

    /// <summary>
    /// Unit codes (ENHKOD). The code is the key field.
    /// </summary>
    public enum eEnhet
    {
        EnhKod = 0,
        Text = 1,
        DispDec = 2,
        ISO = 3,
    }

    /// <summary>
    /// Customer article numbers (KUNDARTNAV). Sort order 235 keys on field 1, the article number.
    /// </summary>
    public enum eCustomer_Article
    {
        Customer_number = 0,
        Artnr = 1,
        Kundartnr = 2,
    }

    /// <summary>
    /// Article parcel rows, keyed by the article and then the parcel code.
    /// </summary>
    public enum eArticleParcel
    {
        ArticleNo = 0,
        ParcelCode = 1,
        Description = 2,
        Description2 = 3,
        Quantity = 4,
        Total = 5,
        Rownr = 6,
        Type_of_row = 7,
        Bortgang = 8,
        Order = 9,
        Faktura = 10,
        Missing = 11,
        Timestamp = 12,
    }

    /// <summary>
    /// Delivery addresses (AVVIKLEVADR), keyed by customer number and delivery name.
    /// </summary>
    public enum eDeliveryAddress
    {
        Customer_number = 0,
        Delivery_name = 1,
        Delivery_address = 2,
        Delivery_address2 = 3,
        Delivery_zipcode = 4,
        Delivery_city = 5,
        Delivery_country = 6,
        Delivery_code_of_country = 7,
        Delivery_eanloc = 8,
        Delivery_visiting_address = 9,
        Telephone1 = 10,
        Telephone2 = 11,
        Telephone3 = 12,
        Delivery_telefax = 13,
        Record_identifier = 14,
        Timestamp = 15,
    }

    /// <summary>
    /// Package head. Field 0 is the package number, which PackageModel sets next to the key
    /// (connection document); 13 and 14 are the row block pointer and row count that
    /// AdkHelper.GetChildRowData reads for KolliHuvud.
    /// </summary>
    public enum eTableKolliHuvud
    {
        eKolliNr = 0,
        eKolliRef = 1,
        eKolliAntal = 2,
        eKolliTyp = 3,
        eKolliBruttovikt = 4,
        eKolliBruttovolym = 5,
        eKolliNettovikt = 6,
        eKolliNettovolym = 7,
        eKolliArea = 8,
        eKolliIdentif = 9,
        eKolliBatchnr = 10,
        eKopplanr = 11,
        eKolliBastDatum = 12,
        ePointer = 13,
        eAntRader = 14,
    }

    /// <summary>
    /// Package rows (fields 0 to 7, as AdkHelper.GetTableSpan gives for KolliRows).
    /// </summary>
    public enum eTableKolliRad
    {
        eKolliRadNr = 0,
        eKolliRow_Name = 1,
        eKolliRow_Antal = 2,
        eKolliRow_artnr = 3,
        eKolliRow_TillvArtNr = 4,
        eKolliRow_Batchnr = 5,
        eKolliRow_BastDatum = 6,
        eKolliRow_OrderRadnr = 7,
    }
}
