/*
 * Flat, all-string view of a delivery address, filled either from a DeliveryAddress model or from
 * a data row whose columns hold the same fields under other names; a null source leaves every
 * property at its default.
 */
using BELNOLIO.Adk.Models;
using System;

namespace BELNOLIO.Helpers
{
    public class DeliveryAddressLM
    {
        /// <summary>
        /// The cast picks the model overload, since a bare null would match both constructors; the
        /// result has null strings and a default Timestamp.
        /// </summary>
        public DeliveryAddressLM() : this((DeliveryAddress)null)
        {

        }

        public DeliveryAddressLM(DeliveryAddress model)
        {
            if (model == null) return;

            Customer_number = model.Customer_number;
            Delivery_name = model.Delivery_name;
            Delivery_address = model.Delivery_address;
            Delivery_address2 = model.Delivery_address2;
            Eanloc = model.Eanloc;
            Visiting_address = model.Visiting_address;
            Zipcode = model.Zipcode;
            City = model.City;
            Code_of_country = model.Code_of_country;
            Country = model.Country;
            Telephone1 = model.Telephone1;
            Telephone2 = model.Telephone2;
            Telephone3 = model.Telephone3;
            Fax = model.Fax;
            Timestamp = model.Timestamp;
            // Only Id is converted to text; the other model values are copied as they are, without
            // trimming.
            Id = model.Id.ToString();
        }
		public DeliveryAddressLM(System.Data.DataRow model)
		{
			if (model == null) return;

			// Each column is read with DBNull mapped to an empty string and trailing spaces
			// removed, so a value of "Stockholm   " becomes "Stockholm" and a null column becomes
			// "".
			Customer_number = (model["kundnr"] == DBNull.Value ? "" : model["kundnr"]).ToString().TrimEnd();
			Delivery_name = (model["levnamn"] == DBNull.Value ? "" : model["levnamn"]).ToString().TrimEnd();
			Delivery_address = (model["levadr"] == DBNull.Value ? "" : model["levadr"]).ToString().TrimEnd();
			Delivery_address2 = (model["levadr2"] == DBNull.Value ? "" : model["levadr2"]).ToString().TrimEnd();
			Eanloc = (model["leveanloc"] == DBNull.Value ? "" : model["leveanloc"]).ToString().TrimEnd();
			Visiting_address = (model["levbesoek"] == DBNull.Value ? "" : model["levbesoek"]).ToString().TrimEnd();
			Zipcode = (model["levpostnr"] == DBNull.Value ? "" : model["levpostnr"]).ToString().TrimEnd();
			City = (model["levort"] == DBNull.Value ? "" : model["levort"]).ToString().TrimEnd();
			Code_of_country = (model["levlandkod"] == DBNull.Value ? "" : model["levlandkod"]).ToString().TrimEnd();
			Country = (model["levland"] == DBNull.Value ? "" : model["levland"]).ToString().TrimEnd();
			Telephone1 = (model["levtel"] == DBNull.Value ? "" : model["levtel"]).ToString().TrimEnd();
			Telephone2 = (model["levtel2"] == DBNull.Value ? "" : model["levtel2"]).ToString().TrimEnd();
			Telephone3 = (model["levtel3"] == DBNull.Value ? "" : model["levtel3"]).ToString().TrimEnd();
			Fax = (model["levfax"] == DBNull.Value ? "" : model["levfax"]).ToString().TrimEnd();
			// Id skips the DBNull test, but DBNull.ToString gives an empty string, so a null
			// levadrid still yields "".
			Id = model["levadrid"].ToString().TrimEnd();
		}

        public string City { get; set; }
        public string Code_of_country { get; set; }
        public string Country { get; set; }
        public string Customer_number { get; set; }
        public string Delivery_address { get; set; }
        public string Delivery_address2 { get; set; }
        public string Delivery_name { get; set; }
        public string Eanloc { get; set; }
        public string Fax { get; set; }
        public string Id { get; set; }
        public string Telephone1 { get; set; }
        public string Telephone2 { get; set; }
        public string Telephone3 { get; set; }
        /// <summary>
        /// Only the model constructor sets Timestamp; the row constructor leaves it at
        /// DateTime.MinValue.
        /// </summary>
        public DateTime Timestamp { get; set; }
        public string Visiting_address { get; set; }
        public string Zipcode { get; set; }
    }
}
