using System;
using System.ComponentModel;
using static AdkNet4Wrapper.Api;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Inventory per article, keyed by the article number.
    /// </summary>
    public class Inventory : AdkModel
    {
        public Inventory() : base(AdkTables.Inventory)
        {
        }

        [Description("Artikelnummer")]
        public string Article_number
        { // 0
            get { return AsString(0); }
            set { SetAsString(0, value); }
        }

        [Description("Inventeringsflagga")]
        public bool Flag
        { // 1
            get { return AsBoolean(1); }
            set { SetAsBoolean(1, value); }
        }

        [Description("Inventeringsdatum")]
        public DateTime Date
        { // 2
            get { return AsDateTime(2); }
            set { SetAsDate(2, value); }
        }

        [Description("Inventerat antal")]
        public double Quantity
        { // 3
            get { return AsDouble(3); }
            set { SetAsDouble(3, value); }
        }

        /// <summary>
        /// Sets the inventory flag of one article. The record is looked up by article number
        /// through a model of its own, so a caller's model stays where it is.
        /// </summary>
        public static void SetInventoryFlag(string articleNumber, bool flag)
        {
            using (Inventory model = Find(articleNumber))
            {
                model.Flag = flag;
                model.UpdateRecord();
            }
        }

        /// <summary>
        /// Sets the inventory date of one article.
        /// </summary>
        public static void SetInventoryDate(string articleNumber, DateTime date)
        {
            using (Inventory model = Find(articleNumber))
            {
                model.Date = date;
                model.UpdateRecord();
            }
        }

        /// <summary>
        /// Sets the inventoried quantity of one article.
        /// </summary>
        public static void SetInventoryQuantity(string articleNumber, double quantity)
        {
            using (Inventory model = Find(articleNumber))
            {
                model.Quantity = quantity;
                model.UpdateRecord();
            }
        }

        /// <summary>
        /// Positions a new model on the article's record; throws when the article has none.
        /// </summary>
        private static Inventory Find(string articleNumber)
        {
            Inventory model = new Inventory();
            model.AdkSortOrder = ADK_SORT_ORDER.INVENTLAGER_ARTNR;
            if (!model.MatchOnKeyField(articleNumber))
            {
                model.Dispose();
                throw new Exception("Artikeln finns inte i inventeringen: " + articleNumber);
            }
            return model;
        }
    }
}
