// Stand-in for Betdaq's SOAP API v2.0 (SecureService and ReadOnlyService, document/literal wrapped):
// GetAccountBalances, PlaceOrdersNoReceipt, ListBootstrapOrders, ListOrdersChangedSince,
// ListAccountPostings, GetMarketInformation and GetPrices over the Exchange state. Betdaq ids are the
// Exchange's market numbers, selection ids and bet ids; polarity 1 = back (for), 2 = lay (against).
// The XML follows the program's proxies and data types (LanneNex.com.betdaq.gbextrader: fields as elements).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace LanneNex.Stubs.Servers
{
    public class Betdaq
    {
        static readonly XNamespace X = "http://www.GlobalBettingExchange.com/ExternalAPI/", S = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly TimeZoneInfo UK = TimeZoneInfo.FindSystemTimeZoneById("Europe/London");
        readonly Exchange x;
        // The bets placed here, with their last seen state and sequence number (ListOrdersChangedSince).
        readonly Dictionary<long, KeyValuePair<string, long>> orders = new Dictionary<long, KeyValuePair<string, long>>();
        long sequence;

        public Betdaq(StubHost host)
        {
            x = host.Exchange;
            host.Route("/betdaq/", Soap);
        }

        static XElement E(string name, params object[] content) => new XElement(X + name, content);

        // A request value, written as an attribute or as a child element.
        static string V(XElement e, string name) =>
            (string)e?.Attribute(name) ?? (string)e?.Elements().FirstOrDefault(c => c.Name.LocalName == name);

        static IEnumerable<XElement> Items(XElement e, string array) =>
            e?.Elements().Where(c => c.Name.LocalName == array).Elements() ?? Enumerable.Empty<XElement>();

        static XElement[] Status(int code, string description) =>
            new[] { E("ReturnStatus", E("Code", code), E("Description", description)), E("Timestamp", DateTime.UtcNow) };

        void Soap(HttpListenerContext c, string body)
        {
            var env = XDocument.Parse(body).Root;
            var call = env.Element(S + "Body")?.Elements().FirstOrDefault();
            if (call == null) { Fault(c, "No SOAP body"); return; }
            var header = env.Element(S + "Header")?.Elements().FirstOrDefault(h => h.Name.LocalName == "ExternalApiHeader");
            var op = call.Name.LocalName;
            var content = x.Locked(() => Call(op, call.Elements().FirstOrDefault(), V(header, "username"), V(header, "password")));
            if (content == null) { Fault(c, "Unknown method " + op); return; }
            var doc = new XElement(S + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", S),
                new XElement(S + "Body", E(op + "Response", E(op + "Result", content))));
            StubHost.Reply(c, 200, "text/xml", doc.ToString(SaveOptions.DisableFormatting));
        }

        static void Fault(HttpListenerContext c, string text) =>
            StubHost.Reply(c, 500, "text/xml", new XElement(S + "Envelope", new XElement(S + "Body", new XElement(S + "Fault",
                new XElement("faultcode", "soap:Client"), new XElement("faultstring", text)))).ToString());

        object[] Call(string op, XElement req, string user, string password)
        {
            x.Accounts.TryGetValue(user ?? "", out var a);
            bool readOnly = op == "GetMarketInformation" || op == "GetPrices";
            if (a == null || (!readOnly && a.Password != password)) return Status(1, "Invalid_Username_Or_Password");
            Refresh();
            switch (op)
            {
                case "GetAccountBalances":
                    // Credit is always 0 here, where Betdaq reports the account's own credit.
                    return Status(0, "Success").Concat(new[] { E("Currency", a.Currency), E("AvailableFunds", (decimal)x.Available(a)), E("Balance", (decimal)Math.Round(a.Balance, 2)),
                        E("Credit", 0m), E("Exposure", (decimal)Math.Round(x.Exposure(a.Username), 2)) }).ToArray();
                case "PlaceOrdersNoReceipt":
                {
                    var handles = new List<long>();
                    string error = null;
                    foreach (var o in Items(req, "Orders"))
                    {
                        long selection = long.Parse(V(o, "SelectionId"));
                        var m = x.Markets.FirstOrDefault(k => k.Runners.Any(r => r.SelectionId == selection));
                        // Only SelectionId, Polarity, Price, Stake and CancelOnInRunning are read
                        // from each order; other request fields, such as the expected withdrawal
                        // sequence number that Betdaq checks against the market, are ignored here.
                        error = x.Place(a, m?.Id, selection, V(o, "Polarity") == "2" ? "LAY" : "BACK", double.Parse(V(o, "Price"), System.Globalization.CultureInfo.InvariantCulture),
                            double.Parse(V(o, "Stake"), System.Globalization.CultureInfo.InvariantCulture), V(o, "CancelOnInRunning") == "false" ? "PERSIST" : "LAPSE", "LIMIT", out var bet);
                        if (error != null) break;
                        handles.Add(bet.BetId);
                        Track(bet);
                    }
                    return Status(error == null ? 0 : error == "INSUFFICIENT_FUNDS" ? 241 : 2, error ?? "Success").Concat(new[] { E("OrderHandles", handles.Select(h => E("long", h))) }).ToArray();
                }
                case "ListBootstrapOrders":
                    return Status(0, "Success").Concat(new[] { E("MaximumSequenceNumber", sequence),
                        E("Orders", Mine(a).Where(b => b.Outcome == null).Select(Order)) }).ToArray();
                case "ListOrdersChangedSince":
                {
                    long since = long.Parse(V(req, "SequenceNumber") ?? "-1");
                    return Status(0, "Success").Concat(new[] { E("Orders", Mine(a).Where(b => orders[b.BetId].Value > since).OrderBy(b => orders[b.BetId].Value).Select(Order)) }).ToArray();
                }
                case "ListAccountPostings":
                {
                    DateTime from = Time(V(req, "StartTime"), DateTime.MinValue), to = Time(V(req, "EndTime"), DateTime.MaxValue);
                    var settled = x.Bets.Where(b => b.Username == a.Username && (b.Outcome == "WON" || b.Outcome == "LOST")).OrderBy(b => b.SettledDate).ToList();
                    double balance = a.Balance - settled.Sum(b => b.Profit);
                    var postings = new List<XElement>();
                    foreach (var b in settled)
                    {
                        balance += b.Profit;
                        if (!orders.ContainsKey(b.BetId) || b.SettledDate < from || b.SettledDate > to) continue;
                        var m = x.Find(b.MarketId);
                        postings.Add(E("AccountPosting", E("PostedAt", b.SettledDate),
                            E("Description", string.Format("{0} {1}: {2} {3} {4}@{5} {6}", m.Venue, m.Name, m.Runners.First(r => r.SelectionId == b.SelectionId).Name,
                                b.Side == "BACK" ? "For" : "Against", b.SizeMatched, b.PriceMatched, b.Outcome == "WON" ? "Won" : "Lost")),
                            E("Amount", (decimal)b.Profit), E("ResultingBalance", (decimal)Math.Round(balance, 2)), E("OrderId", b.BetId), E("MarketId", m.Number)));
                    }
                    return Status(0, "Success").Concat(new[] { E("Currency", a.Currency), E("AvailableFunds", (decimal)x.Available(a)),
                        E("Balance", (decimal)Math.Round(a.Balance, 2)), E("Postings", postings) }).ToArray();
                }
                case "GetMarketInformation":
                case "GetPrices":
                {
                    var markets = Items(req, "MarketIds").Select(i => x.Find((string)i)).Where(m => m != null).ToList();
                    if (markets.Count == 0) return Status(2, "MarketDoesNotExist");
                    return Status(0, "Success").Concat(new[] { E(op == "GetPrices" ? "MarketPrices" : "Markets", markets.Select(m => Market(m, op == "GetPrices"))) }).ToArray();
                }
            }
            return null;
        }

        // Market status 2 active, 1 closed once settled; selection status 2 active, 8 settled.
        XElement Market(Market m, bool prices) => E("MarketType",
            E("Id", m.Number), E("Name", m.Name), E("StartTime", m.StartTime), E("Status", m.Settled ? 1 : 2), E("IsCurrentlyInRunning", x.InPlay(m)),
            E("WithdrawalSequenceNumber", 0), E("TotalMatchedAmount", (decimal)Math.Round(x.Bets.Where(b => b.MarketId == m.Id && orders.ContainsKey(b.BetId)).Sum(b => b.SizeMatched), 2)),
            E("Selections", m.Runners.Select(r => E("SelectionType", E("Id", r.SelectionId), E("Name", r.Name), E("Status", m.Settled ? 8 : 2),
                prices && !m.Settled ? new[] { E("ForSidePrices", Price(r.Price, r)), E("AgainstSidePrices", Price(r.LayPrice, r)) } : null))));

        /// <summary>
        /// Each price carries a stake of 20 + 15 × (SelectionId mod 9), the same on both sides
        /// (selection 7: 20 + 105 = 125), and only one price per side is sent, where Betdaq returns
        /// the stakes actually waiting at each price.
        /// </summary>
        static XElement Price(double price, Runner r) => E("PricesType", E("Price", (decimal)price), E("Stake", 20m + r.SelectionId % 9 * 15));

        IEnumerable<Bet> Mine(Account a) => x.Bets.Where(b => b.Username == a.Username && orders.ContainsKey(b.BetId));

        // Betdaq order status: 1 unmatched, 2 matched, 3 cancelled, 4 settled.
        XElement Order(Bet b) => E("Order",
            E("Id", b.BetId), E("MarketId", x.Find(b.MarketId).Number), E("SelectionId", b.SelectionId), E("SequenceNumber", orders[b.BetId].Value),
            E("Polarity", b.Side == "LAY" ? 2 : 1), E("Status", b.Outcome == "WON" || b.Outcome == "LOST" ? 4 : b.Outcome != null ? 3 : b.SizeMatched < b.Size ? 1 : 2),
            E("RequestedPrice", (decimal)b.Price), E("UnmatchedStake", (decimal)(b.Outcome == null ? b.Size - b.SizeMatched : 0)),
            E("MatchedStake", (decimal)b.SizeMatched), E("MatchedPrice", (decimal)b.PriceMatched), E("IssuedAt", b.PlacedDate));

        // Gives a new sequence number to every Betdaq bet changed since the last look.
        void Refresh()
        {
            foreach (var b in x.Bets)
                if (orders.TryGetValue(b.BetId, out var seen) && seen.Key != State(b)) Track(b);
        }

        void Track(Bet b) => orders[b.BetId] = new KeyValuePair<string, long>(State(b), ++sequence);

        static string State(Bet b) => b.Status + b.Outcome + b.Size + "/" + b.SizeMatched;

        // Times without a zone are UK times (the program sends ToBST(now)).
        static DateTime Time(string s, DateTime otherwise)
        {
            if (string.IsNullOrEmpty(s)) return otherwise;
            var t = XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.RoundtripKind);
            return t.Kind == DateTimeKind.Unspecified ? TimeZoneInfo.ConvertTimeToUtc(t, UK) : t.ToUniversalTime();
        }
    }
}
