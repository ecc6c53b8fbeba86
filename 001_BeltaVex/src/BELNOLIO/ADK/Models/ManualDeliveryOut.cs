/*
 * Wraps one record of the manual delivery-out table. Each property maps a field index from 0 to 5
 * to a typed get and set on the base model, so callers fill a delivery row through these
 * properties.
 */
using System.ComponentModel;

namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Manual deliveries out of stock.
    /// </summary>
    public class ManualDeliveryOut : AdkModel
    {
        public ManualDeliveryOut() : base(AdkTables.ManualDeliveryOut)
        {
        }

        [Description("Dokumentnummer")]
        public long Document_number
        { // 0
            get { return AsLong(0); }
            // The field is numeric, so the long is written through the double setter and converts
            // implicitly, while reading goes through AsLong.
            set { SetAsDouble(0, value); }
        }

        [Description("Artikelnummer")]
        public string Article_number
        { // 1
            get { return AsString(1); }
            set { SetAsString(1, value); }
        }

        [Description("Antal")]
        public double Quantity
        { // 2
            get { return AsDouble(2); }
            set { SetAsDouble(2, value); }
        }

        [Description("Text")]
        public string Text
        { // 3
            get { return AsString(3); }
            set { SetAsString(3, value); }
        }

        [Description("Enhet")]
        public string Unit
        { // 4
            get { return AsString(4); }
            set { SetAsString(4, value); }
        }

        [Description("Konto")]
        public string Account
        { // 5
            get { return AsString(5); }
            set { SetAsString(5, value); }
        }
    }
}
