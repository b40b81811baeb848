// Stand-in for the results sources GetResultsTask* read: sportinglife.com (horse settlers index and
// result cards, greyhound results), thedogs.co.uk, tab.mobi and Betfair's RSS / XML result feeds, all
// made from the Exchange's settled markets in the markup those parsers walk. Finishing order: the
// Exchange's winner first, the other runners after it by price.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

namespace LanneNex.Stubs.Servers
{
    public class Results
    {
        static readonly TimeZoneInfo UK = TimeZoneInfo.FindSystemTimeZoneById("Europe/London");
        static readonly CultureInfo GB = CultureInfo.GetCultureInfo("en-GB"), Inv = CultureInfo.InvariantCulture;
        readonly Exchange x;

        public Results(StubHost host)
        {
            x = host.Exchange;
            host.Route("/sportinglife/racing/results/settlers.html", (c, b) => Html(c, SettlersIndex()));
            host.Route("/sportinglife-horses/Racecards/", (c, b) => Html(c, SettlersCard(c.Request.Url.AbsolutePath)));
            host.Route("/sportinglife/greyhounds/results/", (c, b) => Html(c, c.Request.Url.AbsolutePath.EndsWith(".html") ? DogsCard(c.Request.Url.AbsolutePath) : DogsIndex()));
            host.Route("/thedogs/Results.aspx", (c, b) => Html(c, TheDogsIndex()));
            host.Route("/thedogs/RaceResult.aspx", (c, b) => Html(c, TheDogsCard(c.Request.QueryString["race"])));
            host.Route("/tab/tabmobi/nsw/racing/todays-racing", (c, b) => Html(c, TabIndex()));
            host.Route("/tab/tabmobi/nsw/racing/results/", (c, b) => Html(c, TabMeeting(Uri.UnescapeDataString(c.Request.Url.AbsolutePath.Split('/').Last()))));
            host.Route("/rss/RSS.aspx", Rss);
            host.Route("/betfair/partner/marketData_loader.asp", (c, b) => StubHost.Reply(c, 200, "text/xml", SportXml(c.Request.QueryString["id"])));
        }

        static void Html(HttpListenerContext c, string body) =>
            StubHost.Reply(c, body == null ? 404 : 200, "text/html", body == null ? "not found" : "<html><head><title>Results</title></head><body>\n" + body + "\n</body></html>");

        static string H(string s) => WebUtility.HtmlEncode(s);

        static DateTime Uk(DateTime utc) => TimeZoneInfo.ConvertTimeFromUtc(utc, UK);

        List<Market> Markets(Func<Market, bool> which) => x.Locked(() => x.Markets.Where(which).OrderBy(m => m.StartTime).ToList());

        Market Settled(string number) => Markets(m => m.Settled && m.Number.ToString() == number).FirstOrDefault();

        static bool Horses(Market m) => m.EventTypeId == "7";

        static List<Runner> Placings(Market m) =>
            m.Runners.Where(r => r.SelectionId == m.WinnerId).Concat(m.Runners.Where(r => r.SelectionId != m.WinnerId).OrderBy(r => r.Price)).ToList();

        /// <summary>
        /// Race numbers come from start-time order among all stored markets at the same venue and
        /// event type, across every day held. With two days stored, the second day's first race is
        /// numbered after the first day's races, whereas real cards number each meeting from 1.
        /// </summary>
        int RaceNumber(Market m) => Markets(o => o.Venue == m.Venue && o.EventTypeId == m.EventTypeId).IndexOf(m) + 1;

        // sportinglife.com horses: the day's UK and Irish races in a select ("2.30&nbsp;Kempton"), each
        // value the id of its card; a card lists the placed horses (td class frHorse) once it is settled.
        // The label follows its option element (the parser reads option.NextSibling).
        string SettlersIndex() => "<form><select name=\"raceSelect\"><option value=\"\"></option>Select a race\n" +
            string.Concat(Markets(m => Horses(m) && m.Exchange == "UK").Select(m => string.Format("<option value=\"{0}\"></option>{1}&nbsp;{2}\n", m.Number, Uk(m.StartTime).ToString("h.mm", Inv), H(m.Venue)))) +
            "</select></form>";

        string SettlersCard(string path)
        {
            var parts = path.Split(',');
            var m = parts.Length > 2 ? Markets(o => o.Number.ToString() == parts[2]).FirstOrDefault() : null;
            if (m == null) return null;
            return "<h1>" + H(Uk(m.StartTime).ToString("HH:mm", Inv) + " " + m.Venue + " " + m.Name) + "</h1><table>" + (m.Settled ? string.Concat(Placings(m).Select((r, i) =>
                string.Format("<tr><td class=\"frPos\">{0}</td><td class=\"frHorse\">{1}</td><td class=\"frSp\">{2}</td></tr>\n", i + 1, H(r.Name), r.Price.ToString(Inv)))) : "") + "</table>";
        }

        // sportinglife.com greyhounds: per weekday header (three attributes) each venue (one attribute)
        // with the row of its race times two rows below; a card "Venue_HHmm.html" under the weekday.
        string DogsIndex()
        {
            var sb = new StringBuilder("<table>\n");
            foreach (var day in Markets(m => !Horses(m) && m.Exchange == "UK").GroupBy(m => Uk(m.StartTime).Date))
            {
                sb.AppendFormat("<tr><td colspan=\"17\" class=\"day\" align=\"left\">{0}</td></tr>\n", day.Key.ToString("dddd", GB));
                foreach (var venue in day.GroupBy(m => m.Venue))
                    sb.AppendFormat("<tr><td colspan=\"17\">{0}</td></tr>\n<tr>{1}</tr>\n", H(venue.Key),
                        string.Concat(venue.Select(m => "<td><a href=\"" + day.Key.ToString("dddd", GB) + "/" + H(m.Venue.Replace(" ", "_")) + "_" + Uk(m.StartTime).ToString("HHmm") + ".html\">" + Uk(m.StartTime).ToString("H.mm", Inv) + "</a></td>")));
            }
            return sb.Append("</table>").ToString();
        }

        string DogsCard(string path)
        {
            var parts = path.Split('/');
            var key = parts.Last().Replace(".html", "");
            var m = Markets(o => !Horses(o) && o.Settled && Uk(o.StartTime).ToString("dddd", GB) == parts[parts.Length - 2]
                && string.Equals(o.Venue.Replace(" ", "_") + "_" + Uk(o.StartTime).ToString("HHmm"), key, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (m == null) return null;
            return "<table>" + string.Concat(Placings(m).Select((r, i) => string.Format("<tr><td>{0}</td><td><div class=\"small\">{1}</div></td><td>{2}</td><td>{3}</td></tr>",
                i + 1, H(r.Name), r.Price.ToString(Inv), r.Cloth))) + "</table>";
        }

        // thedogs.co.uk: one grid row per settled UK greyhound race (track, date, time, link); the
        // result page has one row per dog (valign middle, six cells, trap last).
        string TheDogsIndex() => "<table>" + string.Concat(Markets(m => !Horses(m) && m.Exchange == "UK" && m.Settled).Select((m, i) =>
            string.Format("<tr id=\"ctl00_ContentPlaceHolder1_RadGrid1_ctl00__{0}\"><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td><a href=\"RaceResult.aspx?race={7}\">Result</a></td></tr>",
                i, i + 1, H(m.Venue), H(m.Name), Uk(m.StartTime).ToString("dd/MM/yyyy", Inv), Uk(m.StartTime).ToString("HH:mm", Inv), RaceNumber(m), m.Number))) + "</table>";

        string TheDogsCard(string race)
        {
            var m = Settled(race);
            if (m == null) return null;
            return "<table>" + string.Concat(Placings(m).Select((r, i) => string.Format("<tr valign=\"middle\"><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>",
                i + 1, H(r.Name), H(m.Name), r.Price.ToString(Inv), Uk(m.StartTime).ToString("HH:mm", Inv), r.Cloth))) + "</table>";
        }

        // tab.mobi: links to the day's Australian and New Zealand meetings ("R"/"G" type, "VENUE (AUS)");
        // a meeting page has per race its number (second span in a link) and "All Paying" with the
        // cloth numbers of the first three home once settled.
        string TabIndex()
        {
            var sb = new StringBuilder();
            foreach (var type in new[] { "racing", "greyhounds" })
            {
                sb.AppendFormat("<div id=\"{0}LinkContent\">\n", type);
                foreach (var meeting in Markets(m => m.Exchange == "AUS" && Horses(m) == (type == "racing")).GroupBy(m => m.Venue))
                    sb.AppendFormat("<a href=\"/tabmobi/nsw/racing/results/{0}\">\n<div>\n<span>\n<b>{1}</b>\n</span>\n<span>\n<b>{2} ({3})</b>\n</span>\n</div>\n</a>\n",
                        Uri.EscapeDataString(meeting.Key), type == "racing" ? "R" : "G", H(meeting.Key.ToUpperInvariant()), meeting.First().CountryCode == "NZ" ? "NZL" : "AUS");
                sb.Append("</div>\n");
            }
            return sb.ToString();
        }

        string TabMeeting(string venue)
        {
            var races = Markets(m => m.Exchange == "AUS" && m.Venue == venue);
            if (races.Count == 0) return null;
            return "<h1>" + H(venue.ToUpperInvariant()) + "</h1>\n" + string.Concat(races.Select(m =>
                string.Format("<div class=\"race\">\n<a href=\"#\"><span>Race</span><span>{0}</span></a>\n<div class=\"result\">\n<p>{1}</p>\n</div>\n</div>\n", RaceNumber(m),
                    m.Settled ? string.Join("-", Placings(m).Take(3).Select(r => r.Cloth)) + " All Paying" : "Not yet run")));
        }

        // Betfair RSS: sportID = event type, countryID 1 = GB/IE, 2 = US, exchangeID 2 = the Australian
        // exchange (its own item format: "Venue Race n (name) - ...", places in CDATA, market id in guid).
        void Rss(HttpListenerContext c, string body)
        {
            var q = c.Request.QueryString;
            bool aus = q["exchangeID"] == "2";
            var markets = Markets(m => m.Settled && (m.Exchange == "AUS") == aus && (q["sportID"] == null || m.EventTypeId == q["sportID"])
                && (q["countryID"] == null || (q["countryID"] == "1" ? m.CountryCode == "GB" || m.CountryCode == "IE" : q["countryID"] == "2" && m.CountryCode == "US")));
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<rss version=\"2.0\"><channel><title>Betfair Results</title><link>" + H(c.Request.Url.ToString()) + "</link><description>Results</description>\n");
            foreach (var m in markets.OrderByDescending(m => m.StartTime))
            {
                var t = Uk(m.StartTime);
                var pub = m.StartTime.ToString("ddd, dd MMM yyyy HH:mm:ss", Inv) + " +0000";
                if (aus)
                    sb.AppendFormat("<item><title>{0} Race {1} ({2}) - Result</title><description><![CDATA[{3}]]></description><pubDate>{4}</pubDate><guid>{5}?marketId={6}</guid></item>\n",
                        H(m.Venue), RaceNumber(m), H(m.Name), string.Concat(Placings(m).Take(3).Select((r, i) => (i + 1) + (i == 0 ? "st" : i == 1 ? "nd" : "rd") + " = " + r.Name + "<br>")),
                        pub, H(c.Request.Url.GetLeftPart(UriPartial.Path)), m.Number);
                else
                    sb.AppendFormat("<item><title>{0} / {1} {2}{3} {4} - {5} {6} {7}</title><description>&#13;\n\t{1} {7}\t\t\t\tWinner(s): {8}&#13;\n</description><pubDate>{9}</pubDate></item>\n",
                        m.CountryCode == "GB" ? "GB" : m.CountryCode == "IE" ? "IRE" : m.CountryCode == "US" ? "USA" : m.CountryCode, H(m.Venue), t.Day, Ordinal(t.Day), t.ToString("MMM", Inv),
                        t.ToString("HH:mm", Inv), UK.IsDaylightSavingTime(t) ? "BST" : "GMT", H(m.Name), H(m.Runners.First(r => r.SelectionId == m.WinnerId).Name), pub);
            }
            StubHost.Reply(c, 200, "application/rss+xml", sb.Append("</channel></rss>").ToString());
        }

        static string Ordinal(int d) => d % 10 == 1 && d != 11 ? "st" : d % 10 == 2 && d != 12 ? "nd" : d % 10 == 3 && d != 13 ? "rd" : "th";

        // Betfair's partner results XML (the program's "sport" class) for one event type.
        string SportXml(string eventType)
        {
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<sport name=\"" + H(Markets(m => m.EventTypeId == eventType).Select(m => m.EventTypeName).FirstOrDefault() ?? "") + "\" version=\"1.0\">\n");
            foreach (var m in Markets(o => o.Settled && o.EventTypeId == eventType))
            {
                var w = m.Runners.First(r => r.SelectionId == m.WinnerId);
                sb.AppendFormat("<market id=\"{0}\" displayName=\"{1} / {2}\"><name>{2}</name><country>{3}</country><startDate date=\"{4}\" time=\"{5}\">{4} {5}</startDate><marketType>O</marketType><betType>O</betType>" +
                    "<winners count=\"1\" list=\"{6}\" selectionIdList=\"{7}\"><winner selectionId=\"{7}\" raceNumber=\"{8}\">{6}</winner></winners></market>\n",
                    m.Number, H(m.Venue), H(m.Name), m.CountryCode, Uk(m.StartTime).ToString("dd/MM/yyyy", Inv), Uk(m.StartTime).ToString("HH:mm", Inv), H(w.Name), w.SelectionId, RaceNumber(m));
            }
            return sb.Append("</sport>").ToString();
        }
    }
}
