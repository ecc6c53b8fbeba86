using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached discount agreement filled from the agreement object or a database row.
    /// </summary>
    public interface IDiscountAgreementModel
    {
        void CreateFrom(DiscountAgreement model);
        void CreateFrom(DataRow dataRow);
    }
}
