/*
 * Maps rows of the price table, one price per price list, article and quantity, and offers two
 * ways to make a price current. MatchOnArtNoAndPriceList filters on article and price list and
 * takes the first record. AdkNavFind searches on all three key values and can require an exact
 * match. Both apply the instance's AdkSortOrder, which this constructor does not set. Base,
 * DateOfChange and TimeStamp are read-only.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Attributes;
using BELNOLIO.MRF.Adk;
using System;
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    [AdminDBTableName("pris")]
    public class PriceItem : AdkModel
    {
        public PriceItem() : base(AdkTables.PriceDetails)
        {
        }

        [Description("Prislista")]
        [AdminDBName("prisl")]
        public string PriceList
        {
            get { return AsString((int)ePrice.prisl); }
            set { SetAsString((int)ePrice.prisl, value); }
        }

        [Description("Artikelnummer")]
        [AdminDBName("artnr")]
        public string ArticleNumber
        {
            get { return AsString((int)ePrice.artnr); }
            set { SetAsString((int)ePrice.artnr, value); }
        }

        [Description("Antal")]
        [AdminDBName("antal")]
        public double Quantity
        {
            get { return AsDouble((int)ePrice.antal); }
            set { SetAsDouble((int)ePrice.antal, value); }
        }

        [Description("Pris")]
        [AdminDBName("pris")]
        public double Price
        {
            get { return AsDouble((int)ePrice.pris); }
            set { SetAsDouble((int)ePrice.pris, value); }
        }

        [Description("Grundpris")]
        [AdminDBName("grund")]
        public bool Base
        {
            get { return AsBoolean((int)ePrice.grund); }
        }

        [Description("Procent")]
        [AdminDBName("procent")]
        public double PerCent
        {
            get { return AsDouble((int)ePrice.procent); }
            set { SetAsDouble((int)ePrice.procent, value); }
        }

        [Description("Ändra datum")]
        [AdminDBName("aendrdat")]
        public DateTime DateOfChange
        {
            get { return AsDateTime((int)ePrice.aendrdat); }
        }

        [Description("Timestamp")]
        public DateTime TimeStamp
        {
            get { return AsTimeStamp((int)ePrice.timestamp); }
        }

        public bool MatchOnArtNoAndPriceList(string articleno, string pricelist)
        {
            try
            {
                ADKERROR adkerr;

                // First set sort order
                adkerr = AdkSetSortOrder(adkstruct, AdkSortOrder);
                AdkHelper.HandleError(adkerr);

                // Set search values
                AdkSetFilter(adkstruct, 1, "=" + articleno, 0);
                AdkSetFilter(adkstruct, 0, "=" + pricelist, 0);

                // Read the records in order
                adkerr = AdkFirst(adkstruct);

                // Hantera returkoderna
                switch (adkerr.lRc)
                {
                    // Find failure and codes 78 and 79 all mean no record, so they return false.
                    // Success gives true. Any other code goes to HandleError, after which true is
                    // returned if it does not throw.
                    case (int)ADK_CONST.ADK_FIND_FAILURE:
                        // Ingen matchande post.
                        return false;

                    // Visma Integration felkod 
                    case 78:
                        // Bof
                        return false;

                    case 79:
                        return false;

                    case (int)ADK_CONST.ADK_SUCCESS:
                        // Allt OK!
                        break;

                    default:
                        AdkHelper.HandleError(adkerr);
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including those from HandleError, is rethrown with the price list
                // and article in quotes.
                throw new Exception("Misslyckades att hitta pris  på  prislista \"" + pricelist + "\" för artikel \"" + articleno + "\": " + ex.Message);
            }
        }

        public bool AdkNavFind(string articleno, string pricelist, string quantity, bool exactMatch)
        {
            bool retVal = false;

            try
            {
                AdkNet4Wrapper.Api.ADKERROR adkerr;

                // Set sortorder
                adkerr = AdkSetSortOrder(adkstruct, AdkSortOrder);
                AdkHelper.HandleError(adkerr);

                // Set search value
                SetAsString(1, articleno);
                SetAsString(0, pricelist);
                SetAsString(2, quantity);
                // Search
                adkerr = AdkNet4Wrapper.Api.AdkFind2(adkstruct, true);

                // Unlike MatchOnArtNoAndPriceList, codes 78 and 79 are not handled here; they go
                // to HandleError with the other errors.
                switch (adkerr.lRc)
                {
                    case (int)ADK_CONST.ADK_FIND_FAILURE:
                        // Ingen matchande post.
                        return false;

                    case (int)ADK_CONST.ADK_SUCCESS:
                        // Allt OK!
                        break;

                    default:
                        AdkHelper.HandleError(adkerr);
                        break;
                }

                // Check if match is exact. artno+pricelist+quantity must be equal to retval+retval+retval
                if (exactMatch == true)
                {
                    // Concatenated comparison with a tab between the values, for example "A1\tPL\t10",
                    // so a different split of the same characters, such as "A" and "1PL", does not match.
                    string s1 = AsString(1).Trim() + "\t" + AsString(0).Trim() + "\t" + AsString(2).Trim();
                    // s1 holds the found record's fields trimmed, and s2 the arguments trimmed and
                    // uppercased. s1 is uppercased in the comparison, so case does not matter. The
                    // quantity is compared as text, so "10" would not equal a stored "10.00".
                    string s2 = (articleno.Trim() + "\t" + pricelist.Trim() + "\t" + quantity.Trim()).ToUpper();

                    if (s1.ToUpper().CompareTo(s2) == 0)
                    {
                        retVal = true;
                    }
                }
                else
                {
                    // Without exactMatch, any successful find counts as found, whatever record the
                    // library left current.
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                // Unlike MatchOnArtNoAndPriceList, the wrapped message does not name the search
                // values.
                throw new Exception(string.Format("Misslyckades att hitta pris / prislista: {0:s}", ex.Message));
            }

            return retVal;
        }
    }
}
