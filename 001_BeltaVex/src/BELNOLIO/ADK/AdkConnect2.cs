using AdkNet4Wrapper;
using System.Runtime.ExceptionServices;

namespace BELNOLIO.Adk
{
    /// <summary>
    /// Wrapperklass till AdkOpen2, utan modul för att underlätta anrop till DLL
    /// </summary>
	public class AdkConnect2
    {
        /// <summary>
        /// Öppnar en Administration-anslutning
        /// </summary>
        /// <param name="commonfiles">Commonmappen</param>
        /// <param name="ftg">Administrationsföretagets underkatalog</param>
        /// <param name="username">Användarnamn</param>
        /// <param name="password">Lösenord</param>
        /// <returns>Öppnandet lyckades</returns>
        [HandleProcessCorruptedStateExceptions]
        public static Api.ADKERROR Open(string commonfiles, string ftg, string username, string password)
        {
            // The ADK status is returned as is. A failed open throws nothing, so the caller has to
            // check the ADKERROR.
            return Api.AdkOpen2(commonfiles, ftg, username, password);
        }
    }
}
