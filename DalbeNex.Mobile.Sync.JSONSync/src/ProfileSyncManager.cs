/*
 * Client for the account endpoints: login, registration, password request and watch list exchange,
 * each sent as one POST to a path at the root of BaseUri. The first three send their arguments as
 * form fields. The last sends the list as JSON, with a caller-supplied access token in an
 * x-accesstoken header. All four handle the reply the same way: 200 is parsed as JSON into the
 * result type, 401 and 403 become UnauthorizedAccessException, and any other status becomes a
 * plain Exception; both exceptions carry only the status name. Each call creates and disposes its
 * own HttpClient, so calls share no state.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DalbeNex.Mobile.Sync.JSONSync;
using System.Net.Http.Headers;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.Sync.JSONSync
{
    public class ProfileSyncManager
    {
        /// <summary>
        /// Only the scheme, host and port reach the requests, because each path begins with a
        /// slash. A BaseUri whose path is /api/ still sends Login to /login.ashx at the host root.
        /// </summary>
        public Uri BaseUri { get; private set; }

        public ProfileSyncManager(Uri baseUri)
        {
            BaseUri = baseUri;
        }

        /// <summary>
        /// On 200 the body is parsed into a LoginResponse; a body that is JSON null yields a null
        /// result rather than an exception.
        /// </summary>
        public async Task<LoginResponse> Login(string email, string password, string edbid, string deviceID, string deviceName)
        {
            using (var client = new HttpClient())
            {
                var uri = new Uri(BaseUri, "/login.ashx");

                var values = new Dictionary<string, string>
                {
                    { "email", email },
                    { "password", password },
                    { "edbid", edbid },
                    { "deviceid", deviceID },
                    { "devicename", deviceName }
                };

                // The Select passes each pair through unchanged; the content is encoded as
                // application/x-www-form-urlencoded, with keys and values percent-escaped.
                var content = new FormUrlEncodedContent(values.Select(kv => new KeyValuePair<string, string>(kv.Key, kv.Value)));
                var response = await client.PostAsync(uri, content);

                // Only exactly 200 counts as success; any other 2xx status falls to the default
                // branch and throws.
                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                    var resultJSON = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<LoginResponse>(resultJSON);

                    // 401 and 403 both throw UnauthorizedAccessException, with the enum name such
                    // as Forbidden as the message, so a caller can catch rejections apart from
                    // other failures.
                    case System.Net.HttpStatusCode.Forbidden:
                    case System.Net.HttpStatusCode.Unauthorized:
                    throw new UnauthorizedAccessException(response.StatusCode.ToString());

                    // Any other status, server errors included, throws a plain Exception whose
                    // message is only the status name; the body is not read.
                    default:
                    throw new Exception(response.StatusCode.ToString());
                }
            }
        }

        /// <summary>
        /// Same form post and status handling as Login. A 200 reply can still carry a non-OK
        /// RegisterResponse.Status, so callers must check that value as well as catch exceptions.
        /// </summary>
        public async Task<RegisterResponse> Register(string email, string password, string edbid, string language)
        {
            using (var client = new HttpClient())
            {
                var uri = new Uri(BaseUri, "/register.ashx");

                var values = new Dictionary<string, string>
                {
                    { "edbid", edbid },
                    { "email", email },
                    { "password", password },
                    { "language", language }
                };

                var content = new FormUrlEncodedContent(values.Select(kv => new KeyValuePair<string, string>(kv.Key, kv.Value)));
                var response = await client.PostAsync(uri, content);

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                    var resultJSON = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<RegisterResponse>(resultJSON);

                    case System.Net.HttpStatusCode.Forbidden:
                    case System.Net.HttpStatusCode.Unauthorized:
                    throw new UnauthorizedAccessException(response.StatusCode.ToString());

                    default:
                    throw new Exception(response.StatusCode.ToString());
                }
            }
        }

        /// <summary>
        /// Sends only edbid, email and language. A 200 reply is parsed into
        /// RequestPasswordResponse, whose Status may still be EmailUnknown.
        /// </summary>
        public async Task<RequestPasswordResponse> RequestPassword(string email, string edbid, string language)
        {
            using (var client = new HttpClient())
            {
                var uri = new Uri(BaseUri, "/passwordforgotten.ashx");

                var values = new Dictionary<string, string>
                {
                    { "edbid", edbid },
                    { "email", email },
                    { "language", language }
                };

                var content = new FormUrlEncodedContent(values.Select(kv => new KeyValuePair<string, string>(kv.Key, kv.Value)));
                var response = await client.PostAsync(uri, content);

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                    var resultJSON = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<RequestPasswordResponse>(resultJSON);

                    case System.Net.HttpStatusCode.Forbidden:
                    case System.Net.HttpStatusCode.Unauthorized:
                    throw new UnauthorizedAccessException(response.StatusCode.ToString());

                    default:
                    throw new Exception(response.StatusCode.ToString());
                }
            }
        }

        /// <summary>
        /// Sends the whole list as the JSON body and returns the list parsed from the server's
        /// reply, which is a new object, not inputList.
        /// </summary>
        public async Task<WatchList> SyncWatchList(string accessToken, WatchList inputList)
        {
            using (var client = new HttpClient())
            {
                var uri = new Uri(BaseUri, "/watchlist.ashx");
                // The token goes on this client's default headers; the client is created for this
                // call, so the header applies to this one request only.
                client.DefaultRequestHeaders.Add("x-accesstoken", accessToken);

                // Serialized with default Json.NET settings, so null and default-valued properties
                // are included, unlike JSONSyncEntry.SetElement.
                var inputJSON = JsonConvert.SerializeObject(inputList);

                var response = await client.PostAsync(uri, new StringContent(inputJSON, Encoding.UTF8, "application/json"));

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        var resultJSON = await response.Content.ReadAsStringAsync();
                        return JsonConvert.DeserializeObject<WatchList>(resultJSON);

                    case System.Net.HttpStatusCode.Forbidden:
                    case System.Net.HttpStatusCode.Unauthorized:
                        throw new UnauthorizedAccessException(response.StatusCode.ToString());

                    default:
                        throw new Exception(response.StatusCode.ToString());
                }
            }
        }
    }
}
