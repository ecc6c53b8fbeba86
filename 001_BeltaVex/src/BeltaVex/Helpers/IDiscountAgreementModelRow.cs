using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached discount agreement row filled from the agreement-row object or a database row.
    /// </summary>
    public interface IDiscountAgreementModelRow
    {
        void CreateFrom(CustomerDiscountRow model);
        void CreateFrom(DataRow dataRow);
    }
}
