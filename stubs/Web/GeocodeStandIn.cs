// Stand-in for the geocoding service PostData asks: answers a "components=postal_code:<code>|..."
// query from a small postcode table, in the reply shape PostData reads (results[].formatted_address).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json;

namespace Epos.Tests
{
    public sealed class GeocodeStandIn : WebStandIn
    {
        private static readonly Dictionary<string, string> Postcodes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "LS1 1UR", "Park Row, Leeds LS1 1UR, UK" },
            { "M1 1AE", "Piccadilly, Manchester M1 1AE, UK" },
        };

        /// <summary>
        /// The address to keep under the GeocodeUrl setting.
        /// </summary>
        public string ServiceUrl => Url + "maps/api/geocode/json";

        protected override int Answer(HttpListenerRequest request, string body, out string reply)
        {
            string code = (request.QueryString["components"] ?? string.Empty).Split('|')
                .Where(c => c.StartsWith("postal_code:")).Select(c => c.Substring("postal_code:".Length)).FirstOrDefault();
            var results = new List<object>();
            if (code != null && Postcodes.TryGetValue(code.Trim(), out string address))
            {
                results.Add(new { formatted_address = address });
            }
            reply = JsonConvert.SerializeObject(new { results, status = results.Count > 0 ? "OK" : "ZERO_RESULTS" });
            return 200;
        }
    }
}
