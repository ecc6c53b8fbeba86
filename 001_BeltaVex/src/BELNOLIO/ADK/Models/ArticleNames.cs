/*
 * Maps the article-names table, which holds names per article number and language code, to typed
 * properties. It also adds a lookup that makes the record for a given article and language
 * current. The constructor fixes the sort order, and the lookup applies it before filtering.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Attributes;
using BELNOLIO.MRF.Adk;
using System;
using System.Runtime.ExceptionServices;

namespace BELNOLIO.Adk.Models
{
    [AdminDBTableName("ARTBEN")]
    public class ArticleNames : AdkModel
    {
        public ArticleNames() : base(AdkTables.ArticleNames)
        {
            AdkSortOrder = ADK_SORT_ORDER.SORT_ORDER_SPRAAK_ARTNR;
        }

        [AdminDBName("SPRAAKKOD")]
        public string Code
        {
            get { return AsString((int)eArticleNames.eArticlecode); }
            set { SetAsString((int)eArticleNames.eArticlecode, value); }
        }
        [AdminDBName("ARTNR")]
        public string Artnr
        {
            get { return AsString((int)eArticleNames.eArticleNo); }
            set { SetAsString((int)eArticleNames.eArticleNo, value); }
        }

        [AdminDBName("BENAEMN")]
        public string Name
        {
            get { return AsString((int)eArticleNames.eName); }
            set { SetAsString((int)eArticleNames.eName, value); }
        }
        [AdminDBName("BENAEMN_X")]
        public string Name2
        {
            get { return AsString((int)eArticleNames.eExtraName); }
            set { SetAsString((int)eArticleNames.eExtraName, value); }
        }

        [AdminDBName("TIMESTAMP")]
        public DateTime Timestamp
        {
            get { return AsDateTime((int)eArticleNames.eTimestamp); }
        }

        /// <summary>
        /// Second name for Artnr; it reads and writes the same field.
        /// </summary>
        public string ArticleNr
        {
            get
            {
                return Artnr;
            }

            set
            {
                Artnr = value;
            }
        }

        /// <summary>
        /// The attribute lets the catch block below also receive corrupted-state exceptions from
        /// the native calls, which the runtime otherwise does not pass to managed catch blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public virtual bool MatchOnArticleNoAndLanguageCode(string articleNo, string languageCode)
        {
            try
            {
                ADKERROR adkerr;

                // -----------------------------------------
                //
                // Start by setting SortOrder.
                //
                // -----------------------------------------
                adkerr = AdkSetSortOrder(adkstruct, AdkSortOrder);
                AdkHelper.HandleError(adkerr);

                // Field 1 is filtered on the article number and field 0 on the language code. Each
                // filter is the value with '=' put in front, for example "=A100".
                int articleNoFieldIndex = 1;
                int languageCodeFieldIndex = 0;

                AdkSetFilter(adkstruct, articleNoFieldIndex, "=" + articleNo, 0);
                AdkSetFilter(adkstruct, languageCodeFieldIndex, "=" + languageCode, 0);

                // The first record that passes both filters becomes current. A find failure means
                // no such record and returns false; any other non-success code goes to
                // HandleError.
                adkerr = AdkFirst(adkstruct);

                if (adkerr.lRc != (long)ADK_CONST.ADK_SUCCESS)
                {
                    if (adkerr.lRc == (long)ADK_CONST.ADK_FIND_FAILURE)
                    {
                        return false;
                    }
                    else
                        AdkHelper.HandleError(adkerr);
                }
                return true;
            }
            catch (Exception ex)
            {
                // An exception whose message begins with the error-78 Bof text counts as no match.
                // Any other exception is rethrown wrapped, with the key written as article and
                // language joined by '_', for example "A100_SV".
                if (ex.Message.StartsWith("Visma Integration felkod 78: Bof"))
                    return false;

                throw new Exception(string.Format("MatchOnArticleNoAndLanguageCode:: [{0:s}] - {1:s}",
                   articleNo + "_" + languageCode, ex.Message));
            }
        }
    }
}
