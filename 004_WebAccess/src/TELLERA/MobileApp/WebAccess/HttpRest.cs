/*
 * Sends JSON requests to a REST service through HttpWebRequest and wraps each reply in a
 * RestResult. The public verb methods serialize any payload with Serialize and pass it to
 * SendRequest. For a dictionary patch, PatchWrap first renames the keys to their JSON names.
 * SendRequest builds the request, adds the Authorization and api-version headers chosen by the
 * instance properties, writes the body and awaits the response. Those properties are read on every
 * call, so changing them affects later requests. Replies become T through DeSerialize, and HTTP
 * errors come back as a RestResult instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using Newtonsoft.Json;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Selmetra.Diagnostics;

namespace TELLERA.MobileApp.WebAccess
{
    /// <summary>
    /// Handles connecting to a restful http service
    /// </summary>
    public class HttpRest : IHttpRest
    {
        /// <summary>
        /// Chooses the Authorization header SendRequest adds: Basic or Bearer, and any other value
        /// adds none.
        /// </summary>
        public AuthenticationType Authentication { get; set; }

        /// <summary>
        /// Sent verbatim after the scheme name: an already base64-encoded key for Basic, such as
        /// one from GetBasicAuthKey, or the raw token for Bearer.
        /// </summary>
        public string AuthDetail { get; set; }

        /// <summary>
        /// When true, SendRequest copies ApiVersion into an "api-version" header on every request.
        /// </summary>
        public bool IsApiVersionDefined { get; set; }

        public string ApiVersion { get; set; }

        /// <summary>
        /// With the defaults, requests carry neither an Authorization header nor an api-version
        /// header.
        /// </summary>
        public HttpRest(AuthenticationType authentication = AuthenticationType.None,
                        string authDetail = null,
                        bool hasApiVersion = false,
                        string apiVersion = null)
        {
            this.Authentication = authentication;
            this.AuthDetail = authDetail;
            this.IsApiVersionDefined = hasApiVersion;
            this.ApiVersion = apiVersion;
        }

        //==========================================================
        //==========================================================
        //                         GET METHODS
        //==========================================================
        //==========================================================
        public async Task<RestResult<T>> Get<T>(String uri)
        {
            // No content is passed, so SendRequest never opens a request stream for a GET.
            return await this.SendRequest<T>(RequestType.GET, uri);
        }

        //==========================================================
        //==========================================================
        //                         PUT METHODS
        //==========================================================
        //==========================================================

        public async Task<RestResult<T>> Put<T>(String uri, T content)
        {
            // The same type T describes both the body sent and the reply expected.
            return await this.SendRequest<T>(RequestType.PUT, uri, HttpRest.Serialize(content));
        }

        //==========================================================
        //==========================================================
        //                         POST METHODS
        //==========================================================
        //==========================================================
        public async Task<RestResult<T>> Post<T>(String uri, T content)
        {
            return await this.SendRequest<T>(RequestType.POST, uri, HttpRest.Serialize(content));
        }

        /// <summary>
        /// Used when the reply shape differs from the posted payload, and the reply is deserialized
        /// into TResult.
        /// </summary>
        public async Task<RestResult<TResult>> Post<TResult, TContent>(String uri, TContent content)
        {
            return await this.SendRequest<TResult>(RequestType.POST, uri, HttpRest.Serialize(content));
        }

        //==========================================================
        //==========================================================
        //                         PATCH METHODS
        //==========================================================
        //==========================================================

        /// <summary>
        /// Wraps the given target (from Entities) using the JsonProperty info of that type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="content"></param>
        /// <returns></returns>
        private String PatchWrap<T>(Dictionary<string, object> content)
        {
            // Builds a new dictionary so the caller's keys are left untouched while they are
            // renamed to JSON names.
            Dictionary<string, object> newContent = new Dictionary<string, object>();

            foreach (KeyValuePair<String, object> entry in content)
            {
                // Keys are matched against public property names of T, and keys that match no
                // property pass through unchanged.
                PropertyInfo info = typeof(T).GetProperty(entry.Key);

                String name = null;

                if (info != null)
                {
                    var jsonPropertyDetails = info.GetCustomAttributes(typeof(JsonPropertyAttribute), true);

                    if (jsonPropertyDetails != null)
                    {
                        // If several JsonProperty attributes are found, the last one wins. An
                        // attribute with no PropertyName leaves name null, so the key is kept.
                        foreach (var cAttr in jsonPropertyDetails)
                            name = (cAttr as JsonPropertyAttribute).PropertyName;
                    }
                }

                // Example: key "FirstName" on a property marked [JsonProperty("first_name")] is
                // sent as "first_name". If two keys map to the same name, Add throws
                // ArgumentException.
                newContent.Add(name ?? entry.Key, entry.Value);
            }

            return HttpRest.Serialize(newContent);
        }

        /// <summary>
        /// Sends only the listed fields as a partial update, keyed by T's C# property names instead
        /// of their serialized names.
        /// </summary>
        public async Task<RestResult<T>> Patch<T>(String uri, Dictionary<string, object> content)
        {
            return await this.SendRequest<T>(RequestType.PATCH, uri, this.PatchWrap<T>(content));
        }

        public async Task<RestResult<T>> Patch<T>(String uri, T content)
        {
            // Serializes the whole object, so every property of T is sent, not just the changed
            // ones.
            return await this.SendRequest<T>(RequestType.PATCH, uri, HttpRest.Serialize(content));
        }

        //==========================================================
        //==========================================================
        //                         DELETE METHODS
        //==========================================================
        //==========================================================

        public async Task<RestResult<T>> Delete<T>(String uri)
        {
            return await this.SendRequest<T>(RequestType.DELETE, uri);
        }

        /// <summary>
        /// Sends a DELETE with a JSON body and deserializes the reply as object, since no typed
        /// result is requested.
        /// </summary>
        public async Task<RestResult> Delete<TContent>(String uri, TContent content)
        {
            return await this.SendRequest<object>(RequestType.DELETE, uri, HttpRest.Serialize(content));
        }


        //==========================================================
        //==========================================================
        //                         SEND
        //==========================================================
        //==========================================================

        /// <summary>
        /// Sends the request and returns a RestResult with all necessary details augmented
        /// required by most http requests subsets.
        /// </summary>
        /// <param name="requestType"></param>
        /// <param name="resource"></param>
        /// <param name="content"></param>
        /// <param name="securityProtocolType"></param>
        /// <returns></returns>
        private async Task<RestResult<T>> SendRequest<T>(RequestType requestType, 
                                                        String resource, 
                                                        String content = null, 
                                                        SecurityProtocolType securityProtocolType = SecurityProtocolType.Tls12
        )
        {
            HttpWebRequest webRequest = null;

            //required to ensure compatibility
            ServicePointManager.SecurityProtocol = securityProtocolType;

            // The protocol on the line above is set on the static ServicePointManager, so it
            // applies process-wide and is rewritten before each request.
            webRequest = (HttpWebRequest)WebRequest.Create(resource);
            // The HTTP method is the enum member's name, so RequestType names must match the verb
            // spellings exactly.
            webRequest.Method = requestType.ToString();
            // The JSON content type is set even on requests that carry no body.
            webRequest.ContentType = "application/json";

            switch (this.Authentication)
            {
                case AuthenticationType.Basic:
                    this.AddBasicAuthentication(webRequest, this.AuthDetail);
                    break;
                case AuthenticationType.Bearer:
                    this.AddBearerToken(webRequest, this.AuthDetail);
                    break;
                default:
                    break;
            }

            if (this.IsApiVersionDefined)
                webRequest.Headers["api-version"] = this.ApiVersion;

            // A null or empty content string skips the body entirely.
            if (!string.IsNullOrEmpty(content))
            {
                byte[] requestContent = Encoding.UTF8.GetBytes(content);

                // The body is written synchronously before the response is awaited, and disposing
                // the stream completes the upload.
                using (var requestStream = webRequest.GetRequestStream())
                    requestStream.Write(requestContent, 0, requestContent.Length);
            }

            try
            {
                // GetResponseAsync throws WebException for non-success status codes, so error
                // statuses arrive through the catch block below, not here.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)await webRequest.GetResponseAsync())
                using (StreamReader sr = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    String result = sr.ReadToEnd();
                    SelmetraDiagnostics.Information(String.Format("Request '{0}' succesfully sent to '{1}'", requestType.ToString(), resource));
                    // Both the deserialized value and the raw text are kept. If the JSON does not
                    // fit T, the value is default(T) but the status code still reflects the
                    // server's success.
                    return new RestResult<T>(requestType,
                                             httpWebResponse.StatusCode,
                                             DeSerialize<T>(result),
                                             result);
                }

            }
            catch (WebException e)
            {
                SelmetraDiagnostics.Error(String.Format("Request '{0}' failed", requestType.ToString()), true);
                SelmetraDiagnostics.Error(String.Format("During request to '{0}'", resource), true);
                SelmetraDiagnostics.Error(String.Format("Sending JSON '{0}'", content), true);
                SelmetraDiagnostics.Error(String.Format("Exception '{0}' thrown", e.Message), true);

                // A response exists when the server answered with an error status. It is null for
                // failures with no reply, such as name resolution or connection errors.
                if (e.Response != null)
                {
                    String responseJson = null;
                    using (var stream = new StreamReader(e.Response.GetResponseStream()))
                        responseJson = stream.ReadToEnd();

                    SelmetraDiagnostics.Error(String.Format("The webexception returned a valid response '{0}'", responseJson), true);

                    // Keeps the server's real status and error body for the caller, and leaves the
                    // value as default(T).
                    return new RestResult<T>(requestType,
                            ((HttpWebResponse)e.Response).StatusCode,
                            default(T),
                            responseJson);
                }
                else
                {
                    // With no server reply, a 500 status is reported and the raw text is null.
                    return new RestResult<T>(requestType,
                                HttpStatusCode.InternalServerError,
                                default(T),
                                null);
                }
            }
        }
        /// <summary>
        /// Add basic authentication to the request with supplied key (already base64 encoded)
        /// </summary>
        /// <param name="webRequest"></param>
        /// <param name="key"></param>
        private void AddBasicAuthentication(HttpWebRequest webRequest, String key)
        {
            // No encoding happens here, so the key must already be the base64 "user:password"
            // form.
            webRequest.Headers["Authorization"] = "Basic " + key; 
        }

        /// <summary>
        /// Add bearer token to the request with the token value 
        /// </summary>
        /// <param name="webRequest"></param>
        /// <param name="token"></param>
        private void AddBearerToken(HttpWebRequest webRequest, String token)
        {
            webRequest.Headers["Authorization"] = "Bearer " + token;
        }

        /// <summary>
        /// Uses JSon.net to serialize the input into a json string representation
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item"></param>
        /// <returns></returns>
        public static String Serialize<T>(T item)
        {
            // Dates are written in ISO 8601 form. Only Serialize uses these settings, and
            // DeSerialize reads with Json.NET defaults.
            var jsonSettings = new JsonSerializerSettings()
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                StringEscapeHandling = StringEscapeHandling.Default
            };

            return JsonConvert.SerializeObject(item, jsonSettings);
        }

        /// <summary>
        /// Only JsonException is caught: malformed or mismatched JSON is logged and yields
        /// default(T), so a null result can mean either an empty reply or a parse failure.
        /// </summary>
        public static T DeSerialize<T>(String json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException e)
            {
                string message = @"Unable to deserialize the json into the required object '" + e.Message;
                SelmetraDiagnostics.Error(message, true);
                SelmetraDiagnostics.Information(@"The json was '" + json, false);

                return default(T);
            }

        }

        /// <summary>
        /// Creates a base64 encoded string of the username and password
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static String GetBasicAuthKey(String username, String password)
        {
            // Example: "user" and "pw" become "user:pw", encoded as "dXNlcjpwdw==". Characters
            // outside Latin-1 are replaced during encoding.
            return Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(username + ":" + password));
        }
    }

}
