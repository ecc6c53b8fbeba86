namespace Calsato.DataTypes
{
    /// <summary>
    /// Keys of Globals.ConnectionStrings: the current profile's company database and the shared
    /// files (system) database of the accounting program.
    /// </summary>
    public enum Connections
    {
        Company,
        CommonFiles
    }
}
