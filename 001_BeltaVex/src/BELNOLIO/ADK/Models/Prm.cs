namespace BELNOLIO.Adk.Models
{
    /// <summary>
    /// Company parameters: a single record, read with AdkNavFirst. Field 0 holds the company
    /// name (AdkUtils.GetCompanyName and PrmController read it with AsString(0)).
    /// </summary>
    public class Prm : AdkModel
    {
        public Prm() : base(AdkTables.Prm)
        {
        }
    }
}
