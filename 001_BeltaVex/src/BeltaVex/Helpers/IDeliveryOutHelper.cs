using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Manual delivery-out record filled from the accounting system's object or a database row.
    /// </summary>
    public interface IDeliveryOutHelper
    {
        void CreateFrom(ManualDeliveryOut model);
        void CreateFrom(DataRow dataRow);
    }
}
