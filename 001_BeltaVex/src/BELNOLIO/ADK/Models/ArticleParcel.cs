/*
 * Read-only view of the article-parcel table: each property reads one field of the current record
 * by its enum index, as a string, double, integer, boolean or timestamp. The constructor sets the
 * sort order to article code. No property has a setter, so this model only reads.
 */
using static AdkNet4Wrapper.Api;

namespace BELNOLIO.Adk.Models
{
    public class ArticleParcel : AdkModel
    {
        public ArticleParcel() : base(AdkTables.ArticleParcel)
        {
            AdkSortOrder = ADK_SORT_ORDER.SORT_ORDER_ARTIKEL_KOD;
        }

        public string Code
        {
            get { return AsString((int)eArticleParcel.ParcelCode); }
        }

        public string Article_nr
        {
            get { return AsString((int)eArticleParcel.ArticleNo); }
        }

        public string Text
        {
            get { return AsString((int)eArticleParcel.Description); }
        }

        public string Text2
        {
            get { return AsString((int)eArticleParcel.Description2); }
        }

        public double Quantity
        {
            get { return AsDouble((int)eArticleParcel.Quantity); }
        }

        public double Total
        {
            get { return AsDouble((int)eArticleParcel.Total); }
        }

        public int Rownr
        {
            get { return AsInteger((int)eArticleParcel.Rownr); }
        }

        public string Type_of_row
        {
            get { return AsString((int)eArticleParcel.Type_of_row); }
        }

        /// <summary>
        /// Write_offer, Write_order, Write_invoice and Write_delivery_note read the Bortgang,
        /// Order, Faktura and Missing fields, in that order.
        /// </summary>
        public bool Write_offer
        {
            get { return AsBoolean((int)eArticleParcel.Bortgang); }
        }

        public bool Write_order
        {
            get { return AsBoolean((int)eArticleParcel.Order); }
        }

        public bool Write_invoice
        {
            get { return AsBoolean((int)eArticleParcel.Faktura); }
        }

        public bool Write_delivery_note
        {
            get { return AsBoolean((int)eArticleParcel.Missing); }
        }

        /// <summary>
        /// Read with AsTimeStamp, unlike the AsDateTime reads used for plain dates in other models.
        /// </summary>
        public System.DateTime Timestamp
        {
            get { return AsTimeStamp((int)eArticleParcel.Timestamp); }
        }
    }
}
