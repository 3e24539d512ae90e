/*
 * Sends HTTP requests and returns each response body as a string. PostHtmlContent, GetHtmlContent
 * and PostJsonContent build the target with Utility.CreateUri from Global.RawUrl and a WebMethod.
 * The GET method folds the request object into the URI, while the POST methods send it as a
 * parameter string or as JSON. Each call creates and disposes its own HttpClient, and the body is
 * read whatever the status code.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WebServiceDemo.Enumerations;

namespace WebServiceDemo.Utilities
{
    public class NetworkHandler
    {
        /// <summary>
        /// Encodes requestObj with Utility.CreateUriParameter and posts it as the body, using the
        /// given encoding and content type.
        /// </summary>
        public static async Task<string> PostHtmlContent(WebMethod webMethod, object requestObj, Encoding encoding, string contentType)
        {
            using (var client = new HttpClient())
            using (var resultResponse =
                await
                    client.PostAsync(Utility.CreateUri(Global.Global.RawUrl, webMethod),
                        new StringContent(Utility.CreateUriParameter(requestObj), encoding, contentType)))
            {
                var responseString = await resultResponse.Content.ReadAsStringAsync();
                return responseString;
            }
        }

        /// <summary>
        /// Takes a complete URL instead of RawUrl; new Uri throws on a relative or malformed
        /// string.
        /// </summary>
        public static async Task<string> GetHtmlContentByUrl(string url)
        {
            using (var client = new HttpClient())
            using (var resultResponse = await client.GetAsync(new Uri(url)))
            {
                var responseString = await resultResponse.Content.ReadAsStringAsync();
                return responseString;
            }
        }

        public static async Task<string> GetHtmlContent(WebMethod webMethod, object requestObj, string contentType)
        {
            using (var client = new HttpClient())
            using (var resultResponse = await client.GetAsync(Utility.CreateUri(Global.Global.RawUrl, webMethod, requestObj)))
            {
                var responseString = await resultResponse.Content.ReadAsStringAsync();
                return responseString;
            }
        }

        /// <summary>
        /// Serializes requestObj to JSON with Json.NET and posts it as the body.
        /// </summary>
        public static async Task<string> PostJsonContent(WebMethod webMethod, object requestObj, Encoding encoding, string contentType)
        {
            using (var client = new HttpClient())
            using (var resultResponse =
                await
                    client.PostAsync(Utility.CreateUri(Global.Global.RawUrl, webMethod),
                        new StringContent(JsonConvert.SerializeObject(requestObj), encoding, contentType)))
            {
                var responseString = await resultResponse.Content.ReadAsStringAsync();
                return responseString;
            }
        }
    }
}
