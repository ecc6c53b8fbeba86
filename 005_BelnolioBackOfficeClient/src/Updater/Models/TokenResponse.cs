/*
 * JSON reply of the token endpoint; TokenService reads only Token.
 */
namespace Belnolio.BackOffice.Client.Updater.Models
{
    public class TokenResponse
    {
        public string Token { get; set; }
    }
}
