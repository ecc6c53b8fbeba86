namespace BELNOLIO.MRF.Adk
{
    // Field numbers of the ADK tables whose models import BELNOLIO.MRF.Adk. A model passes
    // (int)member as the field number.

    /// <summary>
    /// Customer discount agreements (kundrbt), keyed by the agreement code.
    /// </summary>
    public enum eDiscountAgreement
    {
        Code = 0,
        Text = 1,
        Pricelist = 2,
        InvoiceDiscount = 3,
        Rowdiscount = 4,
        Timestamp = 5,
    }

    /// <summary>
    /// Rows of a customer discount agreement (kundrbt2). Field 0 is the row's own number; the
    /// agreement code, field 1, is the key of sort order RABATTKUND_ASC.
    /// </summary>
    public enum eCustomerDiscountRow
    {
        Code = 1,
        ArticleGroupDiscount = 2,
        ArticleGroup = 3,
        ArticleNumber = 4,
        PriceList = 5,
        Rowdiscount = 6,
        Timestamp = 7,
    }

    /// <summary>
    /// Article names per language (ARTBEN). ArticleNames.MatchOnArticleNoAndLanguageCode filters
    /// on field 1 (article number) and field 0 (language code).
    /// </summary>
    public enum eArticleNames
    {
        eArticlecode = 0,
        eArticleNo = 1,
        eName = 2,
        eExtraName = 3,
        eTimestamp = 4,
    }

    /// <summary>
    /// Price lists (prisl), keyed by the code.
    /// </summary>
    public enum ePricelist
    {
        prisl = 0,
        benaemn = 1,
        valutakod = 2,
        inklmoms = 3,
        spraakkod = 4,
        anm = 5,
        avrund1 = 6,
        avrund2 = 7,
        avrund3 = 8,
        avrund4 = 9,
        timestamp = 10,
    }

    /// <summary>
    /// Price rows (pris). PriceItem.AdkNavFind sets field 0 (price list), 1 (article number) and
    /// 2 (quantity) as the search key.
    /// </summary>
    public enum ePrice
    {
        prisl = 0,
        artnr = 1,
        antal = 2,
        pris = 3,
        grund = 4,
        procent = 5,
        aendrdat = 6,
        timestamp = 7,
    }
}
