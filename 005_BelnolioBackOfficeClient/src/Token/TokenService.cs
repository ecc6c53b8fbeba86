/*
 * Exchanges an organization number and a secret GUID for a bearer token. It serializes a
 * RequestToken as JSON, posts it to the token endpoint under basePath, and returns the Token field
 * of the JSON reply.
 */
using Belnolio.BackOffice.Client.Updater.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Belnolio.BackOffice.Client.Token
{
    public class TokenService
    {
        /// <summary>
        /// One static client is shared by every TokenService instance, so repeated token requests
        /// reuse it.
        /// </summary>
        private static HttpClient _httpClient = new HttpClient();

        public async Task<string> GetTokenFromBackOfficeAsync(
            string organizationNumber,
            Guid secret,
            string basePath = "https://external.example")
        {
            var jsonContent = new StringContent(JsonConvert.SerializeObject(new RequestToken
            {
                OrganizationNumber = organizationNumber,
                Secret = secret
            }), Encoding.UTF8, "application/json");

            var response = await _httpClient.PostAsync(new Uri(new Uri(basePath), $"api/v1/auth/token"), jsonContent).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                // A non-success status yields null rather than an exception, and callers receive
                // that null as the token.
                return null;
            }

            return JsonConvert.DeserializeObject<TokenResponse>(await response.Content?.ReadAsStringAsync()).Token;
        }
    }
}
