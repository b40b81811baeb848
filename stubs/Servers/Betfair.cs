// Stand-in for Betfair's API-NG: the identity login and keepAlive, the betting and account JSON-RPC
// endpoints (the same paths as Betfair's, the Australian ones under /au) and the navigation menu,
// all answered from the Exchange state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanneNex.Stubs.Servers
{
    public class Betfair
    {
        readonly Exchange x;

        public Betfair(StubHost host)
        {
            x = host.Exchange;
            host.Route("/api/login", Login);
            host.Route("/api/keepAlive", KeepAlive);
            foreach (var p in new[] { "", "/au" })
            {
                host.Route(p + "/exchange/betting/json-rpc", (c, b) => JsonRpc(c, b, Betting));
                host.Route(p + "/exchange/account/json-rpc", (c, b) => JsonRpc(c, b, Account));
            }
            host.Route("/exchange/betting/rest/v1/en/navigation/menu.json", Navigation);
        }

        static string Iso(DateTime d) => d.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");

        void Login(HttpListenerContext c, string body)
        {
            var form = HttpUtility.ParseQueryString(body);
            var token = x.Login(form["username"], form["password"]);
            Json(c, new JObject { ["token"] = token ?? "", ["product"] = c.Request.Headers["X-Application"] ?? "", ["status"] = token != null ? "SUCCESS" : "FAIL", ["error"] = token != null ? "" : "INVALID_USERNAME_OR_PASSWORD" });
        }

        void KeepAlive(HttpListenerContext c, string body)
        {
            var token = c.Request.Headers["X-Authentication"];
            bool ok = x.AccountOf(token) != null;
            Json(c, new JObject { ["token"] = token ?? "", ["product"] = c.Request.Headers["X-Application"] ?? "", ["status"] = ok ? "SUCCESS" : "FAIL", ["error"] = ok ? "" : "NO_SESSION" });
        }

        // Betfair leaves absent fields out (an enum-typed errorCode: null would not read back).
        static void Json(HttpListenerContext c, JToken j)
        {
            (j as JContainer)?.Descendants().OfType<JProperty>().Where(p => p.Value is JValue v && v.Value == null).ToList().ForEach(p => p.Remove());
            StubHost.Reply(c, 200, "application/json", j.ToString(Formatting.None));
        }

        class ApiError : Exception { public ApiError(string code) : base(code) { } }

        void JsonRpc(HttpListenerContext c, string body, Func<string, JObject, Account, JToken> call)
        {
            var req = JObject.Parse(body);
            var method = ((string)req["method"]).Split('/').Last();
            var response = new JObject { ["jsonrpc"] = "2.0", ["id"] = req["id"] };
            try
            {
                var account = x.AccountOf(c.Request.Headers["X-Authentication"]);
                // The event types, like the navigation menu, are read without a session (the markets window with Betdaq alone).
                if (account == null && method != "listEventTypes") throw new ApiError("INVALID_SESSION_INFORMATION");
                response["result"] = x.Locked(() => call(method, req["params"] as JObject ?? new JObject(), account));
            }
            catch (ApiError e)
            {
                var name = "APINGException";
                response["error"] = new JObject
                {
                    ["code"] = -32099, ["message"] = "ANGX-0001",
                    ["data"] = new JObject { ["exceptionname"] = name, [name] = new JObject { ["errorCode"] = e.Message, ["errorDetails"] = "", ["requestUUID"] = Guid.NewGuid().ToString() } }
                };
            }
            Json(c, response);
        }

        static HashSet<string> Set(JToken t) => t == null || t.Type == JTokenType.Null ? null : new HashSet<string>(t.Select(v => (string)v));

        IEnumerable<Market> Filter(JToken filter)
        {
            IEnumerable<Market> ms = x.Markets.Where(m => !m.Settled);
            if (filter == null || filter.Type != JTokenType.Object) return ms;
            var types = Set(filter["eventTypeIds"]); var ids = Set(filter["marketIds"]); var countries = Set(filter["marketCountries"]);
            var codes = Set(filter["marketTypeCodes"]); var events = Set(filter["eventIds"]); var venues = Set(filter["venues"]);
            if (types != null && types.Count > 0) ms = ms.Where(m => types.Contains(m.EventTypeId));
            if (ids != null && ids.Count > 0) ms = ms.Where(m => ids.Contains(m.Id));
            if (countries != null && countries.Count > 0) ms = ms.Where(m => countries.Contains(m.CountryCode));
            // Every market counts as type WIN here, so a marketTypeCodes list holding WIN keeps
            // all markets and one without it drops all of them, whereas Betfair matches each
            // market's own type.
            if (codes != null && codes.Count > 0) ms = ms.Where(m => codes.Contains("WIN"));
            if (events != null && events.Count > 0) ms = ms.Where(m => events.Contains(m.EventId));
            if (venues != null && venues.Count > 0) ms = ms.Where(m => venues.Contains(m.Venue));
            var range = filter["marketStartTime"];
            if (range != null && range.Type == JTokenType.Object)
            {
                if (range["from"] != null && range["from"].Type != JTokenType.Null) { var f = (DateTime)range["from"]; ms = ms.Where(m => m.StartTime >= f.ToUniversalTime()); }
                if (range["to"] != null && range["to"].Type != JTokenType.Null) { var t = (DateTime)range["to"]; ms = ms.Where(m => m.StartTime <= t.ToUniversalTime()); }
            }
            if ((bool?)filter["inPlayOnly"] == true) ms = ms.Where(x.InPlay);
            // Only the filter fields above are applied. Others, such as textQuery, bspOnly,
            // turnInPlayEnabled, marketBettingTypes and competitionIds, are ignored here, whereas
            // Betfair applies them.
            return ms;
        }

        JObject EventOf(Market m) => new JObject
        {
            ["id"] = m.EventId, ["name"] = m.Venue + " " + m.StartTime.ToString("d MMM"), ["countryCode"] = m.CountryCode,
            ["timezone"] = m.CountryCode == "AU" ? "Australia/Sydney" : "Europe/London", ["venue"] = m.Venue, ["openDate"] = Iso(m.StartTime.Date)
        };

        /// <summary>
        /// Every field comes back whatever marketProjection asks for, with fixed description values
        /// and empty jockey and trainer names. Betfair instead returns only marketId, marketName
        /// and totalMatched unless projections are requested.
        /// </summary>
        JObject Catalogue(Market m) => new JObject
        {
            ["marketId"] = m.Id, ["marketName"] = m.Name, ["marketStartTime"] = Iso(m.StartTime), ["totalMatched"] = TotalMatched(m),
            ["description"] = new JObject
            {
                ["persistenceEnabled"] = true, ["bspMarket"] = true, ["marketTime"] = Iso(m.StartTime), ["suspendTime"] = Iso(m.StartTime),
                ["bettingType"] = "ODDS", ["turnInPlayEnabled"] = true, ["marketType"] = "WIN", ["regulator"] = "GIBRALTAR REGULATOR", ["marketBaseRate"] = 5.0
            },
            ["runners"] = new JArray(m.Runners.Select((r, i) => new JObject
            {
                ["selectionId"] = r.SelectionId, ["runnerName"] = r.Name, ["handicap"] = 0.0, ["sortPriority"] = i + 1,
                ["metadata"] = new JObject { ["CLOTH_NUMBER"] = r.Cloth.ToString(), ["COLOURS_FILENAME"] = "c" + r.SelectionId + ".jpg", ["JOCKEY_NAME"] = "", ["TRAINER_NAME"] = "", ["runnerId"] = r.SelectionId.ToString() }
            })),
            ["eventType"] = new JObject { ["id"] = m.EventTypeId, ["name"] = m.EventTypeName },
            ["event"] = EventOf(m)
        };

        /// <summary>
        /// This totalMatched is made up: the matched size of the stub's bets plus 1000 divided by
        /// each runner's price, rounded to 2 places. For example, prices 2 and 4 with no bets give
        /// 500 + 250 = 750.
        /// </summary>
        double TotalMatched(Market m) => Math.Round(x.Bets.Where(b => b.MarketId == m.Id).Sum(b => b.SizeMatched) + m.Runners.Sum(r => 1000 / r.Price), 2);

        /// <summary>
        /// This is a fixed size for the single price offered on each side, derived from the
        /// selection id: selection 14 gives 20 + 14 % 9 × 15 = 20 + 5 × 15 = 95. Betfair shows the
        /// market's real liquidity.
        /// </summary>
        static double Available(Runner r) => 20 + r.SelectionId % 9 * 15;

        /// <summary>
        /// priceProjection is ignored here, so prices always come back with one level per side.
        /// Betfair sends exchange prices only when priceData asks for them, and then gives up to
        /// three levels by default.
        /// </summary>
        JObject Book(Market m, Account a, bool orders)
        {
            var inplay = x.InPlay(m);
            return new JObject
            {
                ["marketId"] = m.Id, ["isMarketDataDelayed"] = false, ["status"] = x.Status(m), ["betDelay"] = inplay ? 1 : 0, ["bspReconciled"] = inplay || m.Settled,
                ["complete"] = true, ["inplay"] = inplay, ["numberOfWinners"] = 1, ["numberOfRunners"] = m.Runners.Count, ["numberOfActiveRunners"] = m.Settled ? 0 : m.Runners.Count,
                ["totalMatched"] = TotalMatched(m), ["crossMatching"] = true, ["runnersVoidable"] = false, ["version"] = 1,
                ["runners"] = new JArray(m.Runners.Select(r => new JObject
                {
                    ["selectionId"] = r.SelectionId, ["handicap"] = 0.0,
                    ["status"] = m.Settled ? (r.SelectionId == m.WinnerId ? "WINNER" : "LOSER") : "ACTIVE",
                    ["lastPriceTraded"] = r.Price, ["totalMatched"] = Math.Round(1000 / r.Price, 2),
                    ["ex"] = new JObject
                    {
                        ["availableToBack"] = m.Settled ? new JArray() : new JArray(new JObject { ["price"] = r.Price, ["size"] = Available(r) }),
                        ["availableToLay"] = m.Settled ? new JArray() : new JArray(new JObject { ["price"] = r.LayPrice, ["size"] = Available(r) }),
                        ["tradedVolume"] = new JArray()
                    },
                    ["orders"] = orders ? new JArray(x.Bets.Where(b => b.Username == a.Username && b.MarketId == m.Id && b.SelectionId == r.SelectionId && b.Outcome == null).Select(Order)) : null
                }))
            };
        }

        JObject Order(Bet b) => new JObject
        {
            ["betId"] = b.BetId.ToString(), ["orderType"] = b.OrderType, ["status"] = b.Status, ["persistenceType"] = b.PersistenceType, ["side"] = b.Side,
            ["price"] = b.Price, ["size"] = b.Size, ["bspLiability"] = 0.0, ["placedDate"] = Iso(b.PlacedDate), ["avgPriceMatched"] = b.PriceMatched,
            ["sizeMatched"] = b.SizeMatched, ["sizeRemaining"] = b.Size - b.SizeMatched, ["sizeLapsed"] = 0.0, ["sizeCancelled"] = 0.0, ["sizeVoided"] = 0.0
        };

        JObject Current(Bet b) => new JObject
        {
            ["betId"] = b.BetId.ToString(), ["marketId"] = b.MarketId, ["selectionId"] = b.SelectionId, ["handicap"] = 0.0,
            ["priceSize"] = new JObject { ["price"] = b.Price, ["size"] = b.Size }, ["bspLiability"] = 0.0, ["side"] = b.Side, ["status"] = b.Status,
            ["persistenceType"] = b.PersistenceType, ["orderType"] = b.OrderType, ["placedDate"] = Iso(b.PlacedDate), ["averagePriceMatched"] = b.PriceMatched,
            ["sizeMatched"] = b.SizeMatched, ["sizeRemaining"] = b.Size - b.SizeMatched, ["sizeLapsed"] = 0.0, ["sizeCancelled"] = 0.0, ["sizeVoided"] = 0.0, ["regulatorCode"] = "GIBRALTAR REGULATOR"
        };

        JToken Betting(string method, JObject p, Account a)
        {
            var mine = x.Bets.Where(b => b.Username == a.Username);
            switch (method)
            {
                case "listEventTypes":
                    return new JArray(Filter(p["filter"]).GroupBy(m => m.EventTypeId).Select(g => new JObject { ["eventType"] = new JObject { ["id"] = g.Key, ["name"] = g.First().EventTypeName }, ["marketCount"] = g.Count() }));
                case "listEvents":
                    return new JArray(Filter(p["filter"]).GroupBy(m => m.EventId).Select(g => new JObject { ["event"] = EventOf(g.First()), ["marketCount"] = g.Count() }));
                case "listCompetitions":
                    // This list is always empty here, whereas Betfair lists the competitions that
                    // match the filter.
                    return new JArray();
                case "listVenues":
                    return new JArray(Filter(p["filter"]).GroupBy(m => m.Venue).Select(g => new JObject { ["venue"] = g.Key, ["marketCount"] = g.Count() }));
                case "listMarketCatalogue":
                    // maxResults is optional here and falls back to 1000, whereas Betfair requires
                    // it.
                    int max = int.TryParse((string)p["maxResults"], out var n) && n > 0 ? n : 1000;
                    return new JArray(Filter(p["filter"]).OrderBy(m => m.StartTime).Take(max).Select(Catalogue));
                case "listMarketBook":
                    // Any non-null orderProjection returns all of the caller's open bets on the
                    // runner, whatever its value, whereas Betfair filters them by EXECUTABLE or
                    // EXECUTION_COMPLETE.
                    bool orders = p["orderProjection"] != null && p["orderProjection"].Type != JTokenType.Null;
                    return new JArray((Set(p["marketIds"]) ?? new HashSet<string>()).Select(x.Find).Where(m => m != null).Select(m => Book(m, a, orders)));
                case "placeOrders":
                    return Place(a, (string)p["marketId"], p["instructions"], (string)p["customerRef"]);
                case "cancelOrders":
                {
                    var marketId = (string)p["marketId"];
                    var ins = p["instructions"] as JArray;
                    var targets = ins == null || ins.Count == 0
                        ? mine.Where(b => b.Outcome == null && b.Status == "EXECUTABLE" && (marketId == null || b.MarketId == marketId)).Select(b => new { bet = b, reduction = (double?)null, ins = (JToken)null }).ToList()
                        : ins.Select(i => new { bet = mine.FirstOrDefault(b => b.BetId.ToString() == (string)i["betId"] && b.Outcome == null), reduction = (double?)i["sizeReduction"], ins = (JToken)i }).ToList();
                    var reports = targets.Select(t => t.bet == null
                        ? new JObject { ["status"] = "FAILURE", ["errorCode"] = "BET_TAKEN_OR_LAPSED", ["instruction"] = t.ins }
                        : new JObject { ["status"] = "SUCCESS", ["instruction"] = t.ins, ["sizeCancelled"] = x.Cancel(t.bet, t.reduction), ["cancelledDate"] = Iso(x.UtcNow()) }).ToList();
                    bool ok = reports.All(r => (string)r["status"] == "SUCCESS");
                    return new JObject { ["customerRef"] = p["customerRef"], ["status"] = ok ? "SUCCESS" : "FAILURE", ["errorCode"] = ok ? null : "BET_ACTION_ERROR", ["marketId"] = marketId, ["instructionReports"] = new JArray(reports) };
                }
                case "replaceOrders":
                {
                    var reports = new JArray();
                    foreach (var i in (JArray)p["instructions"] ?? new JArray())
                    {
                        var bet = mine.FirstOrDefault(b => b.BetId.ToString() == (string)i["betId"] && b.Outcome == null && b.Status == "EXECUTABLE");
                        if (bet == null) { reports.Add(new JObject { ["status"] = "FAILURE", ["errorCode"] = "BET_TAKEN_OR_LAPSED" }); continue; }
                        var size = x.Cancel(bet, null);
                        var place = new JArray(new JObject { ["orderType"] = "LIMIT", ["selectionId"] = bet.SelectionId, ["side"] = bet.Side, ["limitOrder"] = new JObject { ["size"] = size, ["price"] = i["newPrice"], ["persistenceType"] = bet.PersistenceType } });
                        var placed = Place(a, bet.MarketId, place, null, true);
                        reports.Add(new JObject
                        {
                            ["status"] = placed["status"], ["cancelInstructionReport"] = new JObject { ["status"] = "SUCCESS", ["sizeCancelled"] = size, ["instruction"] = new JObject { ["betId"] = bet.BetId.ToString() } },
                            ["placeInstructionReport"] = placed["instructionReports"][0]
                        });
                    }
                    bool ok = reports.All(r => (string)r["status"] == "SUCCESS");
                    return new JObject { ["customerRef"] = p["customerRef"], ["status"] = ok ? "SUCCESS" : "FAILURE", ["errorCode"] = ok ? null : "BET_ACTION_ERROR", ["marketId"] = p["marketId"], ["instructionReports"] = reports };
                }
                case "updateOrders":
                {
                    var reports = new JArray();
                    foreach (var i in (JArray)p["instructions"] ?? new JArray())
                    {
                        var bet = mine.FirstOrDefault(b => b.BetId.ToString() == (string)i["betId"] && b.Outcome == null);
                        if (bet != null) bet.PersistenceType = (string)i["newPersistenceType"];
                        reports.Add(new JObject { ["status"] = bet != null ? "SUCCESS" : "FAILURE", ["instruction"] = i });
                    }
                    // The overall status is SUCCESS even when some instruction reports fail,
                    // unlike Betfair, which reports FAILURE for the whole batch.
                    return new JObject { ["customerRef"] = p["customerRef"], ["status"] = "SUCCESS", ["marketId"] = p["marketId"], ["instructionReports"] = reports };
                }
                case "listCurrentOrders":
                {
                    var betIds = Set(p["betIds"]); var marketIds = Set(p["marketIds"]);
                    var list = mine.Where(b => b.Outcome == null && (betIds == null || betIds.Count == 0 || betIds.Contains(b.BetId.ToString())) && (marketIds == null || marketIds.Count == 0 || marketIds.Contains(b.MarketId)));
                    // moreAvailable is always false and the paging parameters are ignored, so
                    // every match comes back in one response, whereas Betfair pages its results.
                    return new JObject { ["currentOrders"] = new JArray(list.Select(Current)), ["moreAvailable"] = false };
                }
                case "listClearedOrders":
                {
                    var status = (string)p["betStatus"]; var marketIds = Set(p["marketIds"]); var types = Set(p["eventTypeIds"]);
                    var outcomes = status == "SETTLED" ? new[] { "WON", "LOST" } : new[] { status };
                    var list = mine.Where(b => b.Outcome != null && outcomes.Contains(b.Outcome) && (marketIds == null || marketIds.Count == 0 || marketIds.Contains(b.MarketId))
                        && (types == null || types.Count == 0 || types.Contains(x.Find(b.MarketId).EventTypeId)));
                    return new JObject
                    {
                        ["clearedOrders"] = new JArray(list.Skip((int?)p["fromRecord"] ?? 0).Select(b => new JObject
                        {
                            ["eventTypeId"] = x.Find(b.MarketId).EventTypeId, ["eventId"] = x.Find(b.MarketId).EventId, ["marketId"] = b.MarketId, ["selectionId"] = b.SelectionId,
                            ["handicap"] = 0.0, ["betId"] = b.BetId.ToString(), ["placedDate"] = Iso(b.PlacedDate), ["persistenceType"] = b.PersistenceType, ["orderType"] = b.OrderType,
                            ["side"] = b.Side, ["betOutcome"] = b.Outcome, ["priceRequested"] = b.Price, ["settledDate"] = Iso(b.SettledDate), ["lastMatchedDate"] = Iso(b.PlacedDate),
                            ["betCount"] = 1, ["priceMatched"] = b.PriceMatched, ["priceReduced"] = false, ["sizeSettled"] = b.SizeMatched, ["profit"] = b.Profit
                        })),
                        ["moreAvailable"] = false
                    };
                }
            }
            throw new ApiError("INVALID_INPUT_DATA");
        }

        JObject Place(Account a, string marketId, JToken instructions, string customerRef, bool replace = false)
        {
            var reports = new JArray();
            string error = null;
            foreach (var i in instructions ?? new JArray())
            {
                var limit = i["limitOrder"] as JObject; var onClose = i["limitOnCloseOrder"] as JObject;
                double price = (double?)(limit ?? onClose)?["price"] ?? 0, size = (double?)limit?["size"] ?? (double?)onClose?["liability"] ?? 0;
                Bet bet = null;
                // A replacing bet keeps the replaced bet's size, below the minimum or not.
                var code = !replace && size < 1 && (string)i["orderType"] == "LIMIT" ? "INVALID_BET_SIZE"
                    : x.Place(a, marketId, (long)i["selectionId"], (string)i["side"], price, size, (string)limit?["persistenceType"], (string)i["orderType"], out bet);
                if (code != null)
                {
                    error = error ?? (code == "INSUFFICIENT_FUNDS" || code == "MARKET_NOT_OPEN_FOR_BETTING" ? code : "BET_ACTION_ERROR");
                    reports.Add(new JObject { ["status"] = "FAILURE", ["errorCode"] = code, ["instruction"] = i });
                }
                else
                    reports.Add(new JObject { ["status"] = "SUCCESS", ["instruction"] = i, ["betId"] = bet.BetId.ToString(), ["placedDate"] = Iso(bet.PlacedDate), ["averagePriceMatched"] = bet.PriceMatched, ["sizeMatched"] = bet.SizeMatched });
            }
            return new JObject { ["customerRef"] = customerRef, ["status"] = error == null ? "SUCCESS" : "FAILURE", ["errorCode"] = error, ["marketId"] = marketId, ["instructionReports"] = reports };
        }

        JToken Account(string method, JObject p, Account a)
        {
            switch (method)
            {
                case "getAccountFunds":
                    // Commission, exposure limit, discount and points are fixed values here, and
                    // the wallet is echoed from the request, whereas Betfair reports the account's
                    // own figures.
                    return new JObject { ["availableToBetBalance"] = x.Available(a), ["exposure"] = -Math.Round(x.Exposure(a.Username), 2), ["retainedCommission"] = 0.0, ["exposureLimit"] = -10000.0, ["discountRate"] = 0.0, ["pointsBalance"] = 0, ["wallet"] = p["wallet"] ?? "UK" };
                case "getAccountDetails":
                    return new JObject { ["currencyCode"] = a.Currency, ["firstName"] = a.Username, ["lastName"] = "", ["localeCode"] = "en", ["region"] = "GBR", ["timezone"] = "GMT", ["discountRate"] = 0.0, ["pointsBalance"] = 0, ["countryCode"] = "GB" };
                case "getVendorClientId":
                    return "vc-" + a.Username;
                case "activateApplicationSubscription":
                    // Any non-empty subscription token is accepted here, whereas Betfair checks it
                    // against the subscriptions it has issued.
                    if (string.IsNullOrEmpty((string)p["subscriptionToken"])) throw new ApiError("INVALID_INPUT_DATA");
                    return "SUCCESS";
                case "getApplicationSubscriptionHistory":
                    return new JArray();
            }
            throw new ApiError("INVALID_INPUT_DATA");
        }

        void Navigation(HttpListenerContext c, string body)
        {
            var root = x.Locked(() => new JObject
            {
                ["type"] = "GROUP", ["name"] = "ROOT", ["id"] = 0,
                ["children"] = new JArray(x.Markets.GroupBy(m => m.EventTypeId).Select(t => new JObject
                {
                    ["type"] = "EVENT_TYPE", ["name"] = t.First().EventTypeName, ["id"] = t.Key,
                    ["children"] = new JArray(t.GroupBy(m => m.EventId).Select(e => new JObject
                    {
                        ["type"] = "GROUP", ["name"] = e.First().Venue, ["id"] = e.Key,
                        ["children"] = new JArray(e.Select(m => new JObject
                        {
                            ["type"] = "RACE", ["name"] = m.StartTime.ToString("HH:mm") + " " + m.Venue, ["id"] = m.Number + ".race", ["venue"] = m.Venue,
                            ["startTime"] = Iso(m.StartTime), ["countryCode"] = m.CountryCode,
                            ["children"] = new JArray(new JObject { ["type"] = "MARKET", ["name"] = m.Name, ["id"] = m.Id, ["exchangeId"] = m.Id.Substring(0, 1), ["marketType"] = "WIN", ["marketStartTime"] = Iso(m.StartTime), ["numberOfWinners"] = 1 })
                        }))
                    }))
                }))
            });
            Json(c, root);
        }
    }
}
