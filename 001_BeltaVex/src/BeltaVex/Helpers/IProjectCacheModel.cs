using BELNOLIO.Adk.Models;
using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached project filled from the accounting system's project object or a database row.
    /// </summary>
    public interface IProjectCacheModel
    {
        void CreateFrom(Project model);
        void CreateFrom(DataRow dataRow);
    }
}
