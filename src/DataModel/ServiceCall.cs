/*
 * Sends JSON requests to HTTP services and returns the response body as a string. PushDataBilling
 * adds a bearer Authorization header built from an API key and sends to the fixed base address in
 * serverUrlBase. PushDataBillingNew sends to a base address given by the caller, with no extra
 * headers. Both hand off to private senders that build a new client per call, resolve the entity
 * name against the base address, and throw with the response body as the message when the status
 * is not a success code. The only shared state is the static base address and the process-wide TLS
 * setting.
 */
using DataModel;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using static DataModel.JsonClass;
using System.Net;
using System.Net.Http;
using System.Web;

namespace DataModel
{
    public class ServiceCall
    {
        /// <summary>
        /// Public and static, so a change here applies to every later PushDataBilling call. The
        /// entity name is resolved relative to this address, so the trailing slash matters:
        /// "customers" against a base ending in "api/" gives ".../api/customers", but without that
        /// slash "api" would be replaced by "customers".
        /// </summary>
        public static string serverUrlBase = "https://billing.example/public/api/"; 

        /// <summary>
        /// p_EntityName is a path relative to serverUrlBase, and ApiKey is sent after the "Bearer "
        /// prefix. Any exception from sending or from an error status reaches the caller unchanged.
        /// </summary>
        public static async Task<string> PushDataBilling(String p_EntityName, string p_EntityJson, HttpMethod p_HttpMethod, string ApiKey)
        {
            try
            {
                Dictionary<string, string> dc = new Dictionary<string, string>() { { "Authorization", "Bearer " + ApiKey } };


                var responseBody = await PushData(p_EntityName, p_EntityJson, p_HttpMethod, serverUrlBase, dc);


                return responseBody;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// The header dictionary is empty, so the only header this request carries is the Accept
        /// header that PushDataNew sets.
        /// </summary>
        public static async Task<string> PushDataBillingNew(String p_EntityName, string p_EntityJson, HttpMethod p_HttpMethod, string serviceUrl)
        {
            try
            {
                Dictionary<string, string> dc = new Dictionary<string, string>() { };


                var responseBody = await PushDataNew(p_EntityName, p_EntityJson, p_HttpMethod, serviceUrl, dc);


                return responseBody;
            }
            catch
            {
                throw;
            }
        }


        #region [Private Method]

        /// <summary>
        /// The client is created and disposed within each call, so no connection settings or
        /// headers carry over between requests.
        /// </summary>
        private static async Task<String> PushData(
        String p_EntityName,
        String p_EntityJson,
        HttpMethod p_HttpMethod,
        String p_ServiceURL,
        Dictionary<string, string> p_Headers = null)
        {
            try
            {
                using (var client = new HttpClient())
                {

                    // This is a process-wide setting, so it limits every later connection in the
                    // process to TLS 1.2, not only this request.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    client.BaseAddress = new Uri(p_ServiceURL);

                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    // The entity name is kept relative here and is resolved against BaseAddress
                    // when the request is sent.
                    HttpRequestMessage request = new HttpRequestMessage(p_HttpMethod, p_EntityName);

                    if (p_Headers != null)
                    {
                        foreach (KeyValuePair<string, string> item in p_Headers)
                        {
                            // Headers are added to the request rather than to its content, so Add
                            // rejects a content header such as Content-Type if one is passed here.
                            request.Headers.Add(item.Key, item.Value);
                        }
                    }

                    // A null, empty or whitespace body still sends content: an empty
                    // StringContent, which gets the default text/plain type rather than
                    // application/json.
                    if (String.IsNullOrWhiteSpace(p_EntityJson))
                    {
                        request.Content = new StringContent(String.Empty);
                    }
                    else
                    {
                        request.Content = new StringContent(p_EntityJson, System.Text.Encoding.UTF8, "application/json");
                    }

                    // SendAsync does not throw for an error status. Network failures throw here,
                    // and status errors are handled below.
                    HttpResponseMessage response = await client.SendAsync(request);

                    var contentResult = await response.Content.ReadAsStringAsync();



                    if (response.IsSuccessStatusCode)
                    {
                        return contentResult;
                    }
                    else
                    {
                        // The body is read before the status is checked, so the exception message
                        // is the server's error text, and an empty body gives an empty message.
                        throw new Exception(contentResult);
                    }

                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Works the same way as PushData, step for step. The only difference is the parameter name
        /// for the base address.
        /// </summary>
        private static async Task<String> PushDataNew(
        String p_EntityName,
        String p_EntityJson,
        HttpMethod p_HttpMethod,
        String p_ServiceURL1,
        Dictionary<string, string> p_Headers = null)
        {
            try
            {
                using (var client = new HttpClient())
                {

                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    client.BaseAddress = new Uri(p_ServiceURL1);

                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    HttpRequestMessage request = new HttpRequestMessage(p_HttpMethod, p_EntityName);

                    if (p_Headers != null)
                    {
                        foreach (KeyValuePair<string, string> item in p_Headers)
                        {
                            request.Headers.Add(item.Key, item.Value);
                        }
                    }

                    if (String.IsNullOrWhiteSpace(p_EntityJson))
                    {
                        request.Content = new StringContent(String.Empty);
                    }
                    else
                    {
                        request.Content = new StringContent(p_EntityJson, System.Text.Encoding.UTF8, "application/json");
                    }

                    HttpResponseMessage response = await client.SendAsync(request);

                    var contentResult = await response.Content.ReadAsStringAsync();



                    if (response.IsSuccessStatusCode)
                    {
                        return contentResult;
                    }
                    else
                    {
                        throw new Exception(contentResult);
                    }

                }
            }
            catch
            {
                throw;
            }
        }

        #endregion 
    }
}
