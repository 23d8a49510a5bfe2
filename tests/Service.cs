/*
 * Shared HTTP helpers; the tests import this class statically and call Send and Read on one
 * client.
 */
using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;

namespace eyeofdroneService.Tests
{
    // The running service, called over HTTP as a client does.
    public static class Service
    {
        /// <summary>
        /// Relative paths such as "PictureItem/abc" resolve under /tables/ because the base address
        /// ends with a slash.
        /// </summary>
        public static readonly HttpClient Client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/tables/") };

        public static HttpResponseMessage Send(string method, string path, string json = null)
        {
            HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), path);
            if (json != null)
            {
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            }
            // .Result blocks until the reply arrives; an error status is returned, not thrown.
            return Client.SendAsync(request).Result;
        }

        public static JToken Read(HttpResponseMessage response)
        {
            // An empty body, as a 204 reply carries, makes JToken.Parse throw, so only replies
            // with JSON are read.
            return JToken.Parse(response.Content.ReadAsStringAsync().Result);
        }
    }
}
