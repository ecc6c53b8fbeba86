/*
 * Plain holder for one package type, filled by PackageTypesHelper from one forptyp row.
 */
namespace BeltaVex.Helpers
{
    public class PackageTypesLM
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
