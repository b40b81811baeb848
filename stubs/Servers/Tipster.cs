// Stand-in for the tipster site: the member check answers "1" for a known email and "0" otherwise,
// and the selections CSV (start time, race name, runner) tips the favourite of each market that has
// not started yet.
using System;
using System.Linq;
using System.Net;
using System.Text;

namespace LanneNex.Stubs.Servers
{
    public class Tipster
    {
        readonly Exchange x;

        public Tipster(StubHost host)
        {
            x = host.Exchange;
            host.Route("/tipster/members/", (c, body) =>
            {
                var email = c.Request.QueryString["em"];
                StubHost.Reply(c, 200, "text/plain", x.Accounts.Values.Any(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)) ? "1" : "0");
            });
            host.Route("/tipster/tips/", Selections);
        }

        void Selections(HttpListenerContext c, string body)
        {
            var uk = TimeZoneInfo.FindSystemTimeZoneById("Europe/London");
            var csv = new StringBuilder("Time,Race,Selection\r\n");
            x.Locked(() =>
            {
                foreach (var m in x.Markets.Where(m => !m.Settled && m.StartTime > x.UtcNow()).OrderBy(m => m.StartTime))
                    csv.AppendFormat("{0:HH:mm},{1},{2}\r\n", TimeZoneInfo.ConvertTimeFromUtc(m.StartTime, uk), m.Name, m.Runners.OrderBy(r => r.Price).First().Name);
                return 0;
            });
            StubHost.Reply(c, 200, "text/csv", csv.ToString());
        }
    }
}
