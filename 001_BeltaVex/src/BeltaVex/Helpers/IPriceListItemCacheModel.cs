using System.Data;

namespace BeltaVex.Helpers
{
    /// <summary>
    /// Cached price row filled from a database row read through PriceItem's SQL mapping.
    /// </summary>
    public interface IPriceListItemCacheModel
    {
        void CreateFrom(DataRow dataRow);
    }
}
