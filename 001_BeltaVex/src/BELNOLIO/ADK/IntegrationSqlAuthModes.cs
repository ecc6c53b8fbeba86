namespace BELNOLIO.Adk
{
    /// <summary>
    /// How the SQL connection to the company logs in (stored as int in the settings).
    /// </summary>
    public enum IntegrationSqlAuthModes
    {
        Default,
        SQLUser,
        VismaUser,
        WindowsUser
    }
}
