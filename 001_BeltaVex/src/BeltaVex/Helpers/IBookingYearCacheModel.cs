using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached booking year filled from the accounting system's booking-year object or a database row.
    /// </summary>
    public interface IBookingYearCacheModel
    {
        void CreateFrom(BookingYear model);
        void CreateFrom(DataRow dataRow);
    }
}
