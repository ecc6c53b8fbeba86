/*
 * Wraps the back-office HTTP calls the updater makes: reading the latest published version of an
 * application, reporting a client's version with a bearer token from TokenService, and downloading
 * a file as a stream. Each call creates and disposes its own HttpClient, so no headers or state
 * carry over between calls.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Belnolio.BackOffice.Client.Token;
using Belnolio.BackOffice.Shared.Models;
using Newtonsoft.Json;

namespace Belnolio.BackOffice.Client.Updater.Client
{
    public class ClientUpdaterHttpClient
    {
        public async Task<LatestClientVersionResponse> GetLatestClientVersion(string applicationName, string basePath = "https://external.example")
        {
            using var httpClient = new HttpClient();
            var httpResponseMessage = await httpClient.GetAsync(new Uri(new Uri(basePath), $"api/v1/application/{applicationName}/latest-version"))
                .ConfigureAwait(false);

            if (!httpResponseMessage.IsSuccessStatusCode)
            {
                throw new Exception("Could not fetch latest version");
            }

            return JsonConvert.DeserializeObject<LatestClientVersionResponse>(await httpResponseMessage.Content.ReadAsStringAsync());
        }

        public async Task UpdateClientVersionInBackOffice(LatestClientVersionRequest latestClientVersionRequest, 
            string organizationNumber,
            Guid secret,
            string basePath = "https://external.example")
        {
            using var httpClient = new HttpClient();
            // The body is built before the token request, and the token becomes a Bearer
            // Authorization default header on this method's own client only.
            var jsonContent = new StringContent(JsonConvert.SerializeObject(latestClientVersionRequest), Encoding.UTF8, "application/json");
            var tokenService = new TokenService();
            var token = await tokenService.GetTokenFromBackOfficeAsync(organizationNumber, 
                secret,
                basePath);

            httpClient.DefaultRequestHeaders.Authorization =
                new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);

            var httpResponseMessage = await httpClient.PostAsync(
                new Uri(new Uri(basePath), $"api/v1/customer-application/update-client-version"),
                jsonContent)
                .ConfigureAwait(false);

            if (!httpResponseMessage.IsSuccessStatusCode)
            {
                throw new Exception("Could not fetch latest version");
            }
        }

        public async Task<System.IO.Stream> DownloadFile(string uri)
        {
            using var httpClient = new HttpClient();
            var response = await httpClient.GetAsync(new Uri(uri))
                .ConfigureAwait(false);
            // Only status 200 gives a stream; any other code, including another success code such
            // as 204, yields null, which FetchUpdate turns into an exception.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
            }
            return null;
        }
    }
}
