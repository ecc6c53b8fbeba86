/*
 * Maps the customer-article table, which pairs a customer number and article number with the
 * customer's own article number. The constructor sets a fixed numeric sort order.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Attributes;

namespace BELNOLIO.Adk.Models
{
    public class Customer_Article : AdkModel
    {
        public Customer_Article() : base(AdkTables.Customer_Article)
        {
            AdkSortOrder = (ADK_SORT_ORDER)235;
        }
        public string CustomerNumber
        {
            get { return AsString((int)eCustomer_Article.Customer_number); }
            // Null or empty values are ignored, so the field keeps its previous content.
            // ArticleNumber does the same, but Customers_ArticleNumber writes any value.
            set { if (!string.IsNullOrEmpty(value)) SetAsString((int)eCustomer_Article.Customer_number, value); }
        }

        // fields of table: KUNDARTNAV
        public string ArticleNumber
        {
            get { return AsString((int)eCustomer_Article.Artnr); }
            set { if (!string.IsNullOrEmpty(value)) SetAsString((int)eCustomer_Article.Artnr, value); }
        }

        // fields of table: KUNDARTNAV
        public string Customers_ArticleNumber
        {
            get { return AsString((int)eCustomer_Article.Kundartnr); }
            set { SetAsString((int)eCustomer_Article.Kundartnr, value); }
        }
    }
}
