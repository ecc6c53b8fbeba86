/*
 * Two contact views filled from a Contact model: ContactLMSimple keeps id, sign and name, and
 * ContactLMFull adds address, phone and email details on top. CreateFrom is virtual, so a
 * ContactLMFull passed as T to ContactHelper fills both levels.
 */
using BELNOLIO.Adk.Models;

namespace BeltaVex.Helpers
{
    public class ContactLMSimple : IContactHelper
    {
        public double? Id { get; set; }
        public string Sign { get; set; }
        public string Name { get; set; }
        public virtual void CreateFrom(Contact model)
        {
            Id = model.Id;
            Name = model.Name;
            Sign = model.Sign;
        }
    }

    public class ContactLMFull : ContactLMSimple
    {
        /// <summary>
        /// Setters are private, so these fields are filled only through CreateFrom.
        /// </summary>
        public string City { get; private set; }
        public string CountryCode { get; private set; }
        public string ZipCode { get; private set; }

        public string Address { get; private set; }

        public string Address2 { get; private set; }
        public string Mobile { get; private set; }
        public string Email { get; private set; }

        public string Phone2 { get; private set; }

        public string Phone { get; private set; }

        public override void CreateFrom(Contact model)
        {
            // The base call also fills Sign; the remaining fields come from the model's mailing
            // address, zip, country code, telephone, mobile and email fields.
            base.CreateFrom(model);

            Id = model.Id;
            Name = model.Name;
            City = model.City;
            Address = model.Mailing_address;
            Address2 = model.Mailing_address2;
            City = model.City;
            ZipCode = model.Zip_code;
            CountryCode = model.Code_of_country;
            Phone = model.Telephone;
            Phone2 = model.Telephone2;
            Mobile = model.Mobile_phone;
            Email = model.Email;

        }
    }
}
