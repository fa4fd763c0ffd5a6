/*
 * Sends a tenant-client login to the master server and turns the HTTP reply into either a parsed
 * response or an exception. One shared instance, reached through getInstance, owns a single
 * HttpClient that every login call reuses. On a success status the JSON body becomes a
 * TenantClientLoginResponse. On any other status the body is read as an ErrorResponse and its
 * message is thrown, so callers see failures as faulted tasks.
 */
using RenlaLin.Brirotra.Models;
using RenlaLin.Properties;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace RenlaLin.Brirotra
{
    public class BrirotraHelper
    {
        /// <summary>
        /// Created lazily by getInstance on first use and then reused for every later call.
        /// </summary>
        private static BrirotraHelper instance = null;

        private HttpClient httpClient = null;

        private BrirotraHelper()
        {
            httpClient = new HttpClient();
        }

        public async Task<TenantClientLoginResponse> tenantClientLogin(String login, String password)
        {
            var tenantClientLoginRequest = new TenantClientLoginRequest
            {
                login = login,
                password = password
            };

            var jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(tenantClientLoginRequest);
            var contentPost = new StringContent(jsonContent, Encoding.UTF8, "application/json");

            HttpResponseMessage response = await httpClient.PostAsync(Resources.masterUrl + "/api/tenantClients/loginTenantClient", contentPost);

            TenantClientLoginResponse result = null;
            // A response with no content makes the method return null instead of throwing, so
            // callers must check the result for null.
            if (response.Content != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    result = Newtonsoft.Json.JsonConvert.DeserializeObject<TenantClientLoginResponse>(await response.Content.ReadAsStringAsync());
                }
                else
                {
                    ErrorResponse error = Newtonsoft.Json.JsonConvert.DeserializeObject<ErrorResponse>(await response.Content.ReadAsStringAsync());
                    if (error != null && error.error != null)
                    {
                        throw new Exception(error.error.message);
                    }
                    else
                    {
                        throw new Exception("Неизвестная ошибка");
                    }
                }
            }

            return result;
        }

        public static BrirotraHelper getInstance()
        {
            if (instance == null)
            {
                instance = new BrirotraHelper();
            }

            return instance;
        }
    }
}
