using BELNOLIO.Adk.Models;
using System;

namespace Calsato.Controllers
{
    public class PrmController
    {
        public PrmController()
        {
            VatCodes = null;
        }

        /// <summary>
        /// Avaliable VAT codes in Visma
        /// <para>Vat code 0 is always 0 and is index 0 </para>
        /// </summary>
        public int[] VatCodes { get; set; }

        public void Init()
        {
            using (var prm2helper = new BELNOLIO.Adk.Models.Prm2())
            {
                prm2helper.AdkNavFirst(); //Only one record, cant use read group.
                SetVatCodes(prm2helper);
            }
        }

        internal string GetCompanyName()
        {
            using (var prmhelper = new BELNOLIO.Adk.Models.Prm())
            {
                prmhelper.AdkNavFirst(); //Only one record, cant use read group.
                return prmhelper.AsString(0);
            }
        }

        private void SetVatCodes(BELNOLIO.Adk.Models.Prm2 prm2helper)
        {
            // Index 0 is fixed to 0, and indexes 1 to 4 come from Vat1 to Vat4, so a VAT code
            // number indexes the array directly.
            VatCodes = new int[5];
            VatCodes[0] = 0;
            VatCodes[1] = Convert.ToInt32(prm2helper.Vat1);
            VatCodes[2] = Convert.ToInt32(prm2helper.Vat2);
            VatCodes[3] = Convert.ToInt32(prm2helper.Vat3);
            VatCodes[4] = Convert.ToInt32(prm2helper.Vat4);
        }
    }
}
