// Stand-in for the billing service ServiceCall pushes to: keeps each push it accepts, answers as
// for an account that has paid nothing, and refuses (401) a request without its bearer key.
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;

namespace Epos.Tests
{
    public sealed class BillingStandIn : WebStandIn
    {
        public string ApiKey { get; } = Guid.NewGuid().ToString("N");

        /// <summary>
        /// "METHOD path body" of each accepted push.
        /// </summary>
        public List<string> Pushed { get; } = new List<string>();

        protected override int Answer(HttpListenerRequest request, string body, out string reply)
        {
            if (request.Headers["Authorization"] != "Bearer " + ApiKey)
            {
                reply = JsonConvert.SerializeObject(new { message = "Unauthenticated." });
                return 401;
            }
            lock (Pushed)
            {
                Pushed.Add(request.HttpMethod + " " + request.Url.AbsolutePath + " " + body);
            }
            reply = JsonConvert.SerializeObject(new { status = "unpaid", amount_paid = 0 });
            return 200;
        }
    }
}
