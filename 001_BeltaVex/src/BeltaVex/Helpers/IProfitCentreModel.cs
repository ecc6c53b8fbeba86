using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Profit centre record filled from the accounting system's object or a database row.
    /// </summary>
    public interface IProfitCentreModel
    {
        void CreateFrom(ProfitCentre model);
        void CreateFrom(DataRow dataRow);
    }
}
