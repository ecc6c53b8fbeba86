namespace CalraNor.Models
{
    /// <summary>
    /// The common settings of an integration (company, ADK and SQL connection). CommonSettings
    /// implements it; no caller reads settings through it.
    /// </summary>
    public interface ICommonSettings
    {
    }
}
