// Stand-in for the licence server (api/licence/...): it issues no licence and no trial; every call is
// answered with a refusal message in the shape the program posts.
using System.Net;
using Newtonsoft.Json.Linq;

namespace LanneNex.Stubs.Servers
{
    public class Licence
    {
        public Licence(StubHost host)
        {
            foreach (var call in new[] { "validlic", "serverchangeover", "resendtoken", "resetpcid", "requesttrial", "registertoken" })
                host.Route("/licensing/api/licence/" + call, (c, body) => Refuse(c, body, call));
        }

        static void Refuse(HttpListenerContext c, string body, string call)
        {
            var request = string.IsNullOrEmpty(body) ? new JObject() : JObject.Parse(body);
            request["Lic"] = "";
            request["Message"] = "Refused by the licence server (" + call + "): no licence is issued.";
            StubHost.Reply(c, 200, "application/json", request.ToString());
        }
    }
}
