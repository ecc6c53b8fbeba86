/*
 * Read-only mapping of the alternate delivery-address table, keyed by customer number and delivery
 * name, plus a lookup on that pair. Every property only reads a field of the current record, and
 * the Display attributes give Swedish labels and short names. FindDeliveryAddress writes its
 * search values into the record's own key fields and lets the library find a record in
 * customer-number and name order. It then checks that the found record really holds both values,
 * so a successful find alone does not count as a match.
 */
using static AdkNet4Wrapper.Api;
using BELNOLIO.Adk.Attributes;
using System;
using System.ComponentModel.DataAnnotations;

namespace BELNOLIO.Adk.Models
{
    [AdminDBTableName("AVVIKLEVADR")]
    public class DeliveryAddress : AdkModel
    {
        public DeliveryAddress() : base(AdkTables.DeliveryAdress)
        {
        }

        [AdminDBName("KUNDNR")]
        [Display(Name = "Kundnr", Description = "Kundnummer", ShortName = "Knr")]
        public string Customer_number
        {
            get { return AsString((int)eDeliveryAddress.Customer_number); }
        }

        [AdminDBName("LEVNAMN")]
        [Display(Name = "Levnamn", Description = "Leveransadressens namn", ShortName = "Levnamn")]
        public string Delivery_name
        {
            get { return AsString((int)eDeliveryAddress.Delivery_name); }
        }

        [AdminDBName("LEVADR")]
        [Display(Name = "Levadr 1", Description = "Leveransadressens adress", ShortName = "Levadr")]
        public string Delivery_address
        {
            get { return AsString((int)eDeliveryAddress.Delivery_address); }
        }

        [AdminDBName("LEVADR2")]
        [Display(Name = "Levadr 2", Description = "Leveransadressens adress", ShortName = "Levadr2")]
        public string Delivery_address2
        {
            get { return AsString((int)eDeliveryAddress.Delivery_address2); }
        }

        /// <summary>
        /// GLN location, read from the Delivery_eanloc field.
        /// </summary>
        [AdminDBName("LEVEANLOC")]
        [Display(Name = "GLN", Description = "GLN adress", ShortName = "GLN")]
        public string Eanloc
        {
            get { return AsString((int)eDeliveryAddress.Delivery_eanloc); }
        }

        [AdminDBName("LEVBESOEK")]
        [Display(Name = "Besök", Description = "Besöksadress", ShortName = "Bes.")]
        public string Visiting_address
        {
            get { return AsString((int)eDeliveryAddress.Delivery_visiting_address); }
        }

        [AdminDBName("LEVPOSTNR")]
        [Display(Name = "Postnr", Description = "Postnummer", ShortName = "Postnr")]
        public string Zipcode
        {
            get { return AsString((int)eDeliveryAddress.Delivery_zipcode); }
        }

        [AdminDBName("LEVORT")]
        [Display(Name = "Ort", Description = "Ort", ShortName = "Ort")]
        public string City
        {
            get { return AsString((int)eDeliveryAddress.Delivery_city); }
        }

        [AdminDBName("LEVLANDKOD")]
        [Display(Name = "Landskod", Description = "Landskod", ShortName = "Landkod")]
        public string Code_of_country
        {
            get { return AsString((int)eDeliveryAddress.Delivery_code_of_country); }
        }

        [AdminDBName("LEVLAND")]
        [Display(Name = "Land", Description = "Land i klartext", ShortName = "Land")]
        public string Country
        {
            get { return AsString((int)eDeliveryAddress.Delivery_country); }
        }

        [AdminDBName("LEVTEL")]
        [Display(Name = "Telefon1", Description = "Telefon 1", ShortName = "Tel1")]
        public string Telephone1
        {
            get { return AsString((int)eDeliveryAddress.Telephone1); }
        }

        [AdminDBName("LEVTEL2")]
        [Display(Name = "Telefon2", Description = "Telefon 2", ShortName = "Tel2")]
        public string Telephone2
        {
            get { return AsString((int)eDeliveryAddress.Telephone2); }
        }

        [AdminDBName("LEVTEL3")]
        [Display(Name = "Telefon3", Description = "Telefon 3", ShortName = "Tel3")]
        public string Telephone3
        {
            get { return AsString((int)eDeliveryAddress.Telephone3); }
        }

        [AdminDBName("LEVFAX")]
        [Display(Name = "Fax", Description = "Fax", ShortName = "Fax")]
        public string Fax
        {
            get { return AsString((int)eDeliveryAddress.Delivery_telefax); }
        }

        [AdminDBName("TIMESTAMP")]
        public DateTime Timestamp
        {
            get { return AsTimeStamp((int)eDeliveryAddress.Timestamp); }
        }

        [AdminDBName("LEVADRID")]
        public int Id
        {
            get { return AsInteger((int)eDeliveryAddress.Record_identifier); }
        }

        public bool FindDeliveryAddress(string customernumber, string deliveryname)
        {
            bool retVal = false;

            try
            {
                ADKERROR adkerr;

                // First set sort order
                adkerr = AdkSetSortOrder(adkstruct, ADK_SORT_ORDER.SORT_ORDER_KUNDNR_LEVNAMN);
                AdkHelper.HandleError(adkerr);

                // Set search values
                SetAsString((int)eDeliveryAddress.Customer_number, customernumber);
                SetAsString((int)eDeliveryAddress.Delivery_name, deliveryname);

                // A find failure returns false at once. Any other non-success code goes to
                // HandleError, and the catch block wraps whatever that throws.
                adkerr = AdkFind2(adkstruct, true);

                if (adkerr.lRc != (long)ADK_CONST.ADK_SUCCESS)
                {
                    if (adkerr.lRc == (long)ADK_CONST.ADK_FIND_FAILURE)
                    {
                        return false;
                    }
                    else
                        AdkHelper.HandleError(adkerr);
                }

                // The find is checked against the record it left current. Both stored values are
                // trimmed and uppercased, while the arguments are only uppercased. For example,
                // stored "k100  " and "Lager " match "K100" and "lager", but "K100 " with a
                // trailing space does not.
                string sTestOnCustomerNumber = AsString((int)eDeliveryAddress.Customer_number);
                string sTestOnDeliveryName = AsString((int)eDeliveryAddress.Delivery_name);

                bool foundonCustomerNumber = (sTestOnCustomerNumber.Trim().ToUpper().CompareTo(customernumber.ToUpper())) == 0;
                bool foundonDeliveryName = (sTestOnDeliveryName.Trim().ToUpper().CompareTo(deliveryname.ToUpper())) == 0;

                // Both comparisons must hold; otherwise retVal stays false and the method returns
                // false without an exception.
                if ((foundonCustomerNumber & foundonDeliveryName) == true)
                {
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                // The wrapped message uses the prefix AdkNavFind:: and names both search values.
                throw new Exception(string.Format("AdkNavFind:: [{0:s} {1:s}] - {2:s}", customernumber, deliveryname, ex.Message));
            }

            return retVal;
        }
    }
}
