/*
 * Collects race and market results from several configured feeds and hands them to subscribers as
 * Result arrays. The constructor decides which feeds are wanted and joins their URLs into one
 * '|'-separated Url; as a pipe client it also sends one request message per feed. PerformTask
 * later splits that Url and parses each feed in turn. It picks one of three parsers by URL: an XML
 * other-sports feed read through XmlSerializer, an Australian RSS feed matched by one regular
 * expression, and the other RSS feeds read node by node with XmlTextReader. Parsing only runs on
 * the pipe server, and the output goes to client requests, to OnGetResults, or to neither,
 * depending on settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Globalization;
using LanneNex;

namespace CSharpAPI5.Utils
{
	/// <summary>
	/// The feed list is fixed when the instance is built, so PerformTask can only fetch what the
	/// constructor chose.
	/// </summary>
	public class GetResultsTask : IApiTask
	{
		/// <summary>
		/// Every call made from this class passes false for all three flags.
		/// </summary>
		public delegate void OnGetResultsDelegate(Result[] results, bool istruequick, bool firstrun, bool hasids);
		/// <summary>
		/// Static, so handlers attached once receive results from every instance.
		/// </summary>
		public static event OnGetResultsDelegate OnGetResults;

		private string url;
		/// <summary>
		/// Feed URLs are joined by '|' in a fixed order: greyhounds, UK, US and other horse racing,
		/// Australian, then XML other sports. An empty string means no feed was chosen.
		/// </summary>
		private string Url
		{
			get { return url; }
			set { url = value; }
		}

        public delegate void ErrorHandler(int source);
        /// <summary>
        /// Raised with resultsource from each catch block. Invoke is called directly, so a handler
        /// must be attached before an error can occur, or the call itself throws.
        /// </summary>
        public static event ErrorHandler OnError;

        /// <summary>
        /// Used to parse RSS title times and to format month abbreviations.
        /// </summary>
        CultureInfo culture_GB = CultureInfo.GetCultureInfoByIetfLanguageTag("en-GB");
        /// <summary>
        /// Source number for this task. It tags every Result, filters client requests and
        /// identifies this task to ResultsManager and OnError.
        /// </summary>
        int resultsource = 0;

        /// <summary>
        /// Passing force adds every feed regardless of pending requests. betfair_api is stored for
        /// PerformTask, which fetches nothing when it is false.
        /// </summary>
        public GetResultsTask(bool betfair_api, bool force)
        {

            this.betfair_api = betfair_api;

            Url = "";


            // Only client requests whose key, read as a RequestResult, carries this task's source
            // are kept. PerformTask checks how many there are to decide whether to parse and
            // whether to post results back.
            clientrequests = LanneNex.ResultsManager.ClientRequests.Where(p => (p.Key as RequestResult).Source == resultsource).ToList();

            // A feed is added when forced, when its market id has no entry yet, when its entry
            // lists at least one market, or when this process is the pipe server and a client
            // asked for that market id. An existing entry with an empty list leaves the feed out.
            if (force || !Form1.RequestResults.ContainsKey(Form1.GREY_RESULTS) || Form1.RequestResults[Form1.GREY_RESULTS].Count > 0 || (LanneNex.Utils.Pipe.Pipe.IamServer && clientrequests.Count(p => (p.Key as RequestResult).MarketId == Form1.GREY_RESULTS) > 0))
            {
                Url += LanneNex.Settings1.Default["URL_RSS_RESULTS_GREYHOUNDS"].ToString();

                // A pipe client sends the request to the server as "R:::" plus the serialized
                // RequestResult. Only MarketId and Source carry meaning here, so the other fields
                // are blanked.
                if (LanneNex.Utils.Pipe.Pipe.IamClient)
                {
                    RequestResult rq = new RequestResult();
                    rq.EventType = "";
                    rq.MarketId = Form1.GREY_RESULTS;
                    rq.MarketName = "";
                    rq.RaceTime = DateTime.MinValue;
                    rq.Source = resultsource;
                    LanneNex.Utils.Pipe.Pipe.SendMessage("R:::" + rq.ToString());
                }

            }
            if (force || !Form1.RequestResults.ContainsKey(Form1.HORSE_RESULTS_UK) || Form1.RequestResults[Form1.HORSE_RESULTS_UK].Count > 0 || (LanneNex.Utils.Pipe.Pipe.IamServer && clientrequests.Count(p => (p.Key as RequestResult).MarketId == Form1.HORSE_RESULTS_UK) > 0))
            {
                // Adds the '|' separator only after an earlier feed, so Url never starts with one.
                if (Url != "") Url += "|";
                Url += LanneNex.Settings1.Default["URL_RSS_RESULTS_HORSERACING_UK"].ToString();
                if (LanneNex.Utils.Pipe.Pipe.IamClient)
                {
                    RequestResult rq = new RequestResult();
                    rq.EventType = "";
                    rq.MarketId = Form1.HORSE_RESULTS_UK;
                    rq.MarketName = "";
                    rq.RaceTime = DateTime.MinValue;
                    rq.Source = resultsource;
                    LanneNex.Utils.Pipe.Pipe.SendMessage("R:::" + rq.ToString());
                }
            }
            if (force || !Form1.RequestResults.ContainsKey(Form1.HORSE_RESULTS_US) || Form1.RequestResults[Form1.HORSE_RESULTS_US].Count > 0 || (LanneNex.Utils.Pipe.Pipe.IamServer && clientrequests.Count(p => (p.Key as RequestResult).MarketId == Form1.HORSE_RESULTS_US) > 0))
            {
                if (Url != "") Url += "|";
                Url += LanneNex.Settings1.Default["URL_RSS_RESULTS_HORSERACING_US"].ToString();
                if (LanneNex.Utils.Pipe.Pipe.IamClient)
                {
                    RequestResult rq = new RequestResult();
                    rq.EventType = "";
                    rq.MarketId = Form1.HORSE_RESULTS_US;
                    rq.MarketName = "";
                    rq.RaceTime = DateTime.MinValue;
                    rq.Source = resultsource;
                    LanneNex.Utils.Pipe.Pipe.SendMessage("R:::" + rq.ToString());
                }
            }
            if (force || !Form1.RequestResults.ContainsKey(Form1.HORSE_RESULTS_OTHER) || Form1.RequestResults[Form1.HORSE_RESULTS_OTHER].Count > 0 || (LanneNex.Utils.Pipe.Pipe.IamServer && clientrequests.Count(p => (p.Key as RequestResult).MarketId == Form1.HORSE_RESULTS_OTHER) > 0))
            {
                if (Url != "") Url += "|";
                Url += LanneNex.Settings1.Default["URL_RSS_RESULTS_HORSERACING_OTHER"].ToString();
                if (LanneNex.Utils.Pipe.Pipe.IamClient)
                {
                    RequestResult rq = new RequestResult();
                    rq.EventType = "";
                    rq.MarketId = Form1.HORSE_RESULTS_OTHER;
                    rq.MarketName = "";
                    rq.RaceTime = DateTime.MinValue;
                    rq.Source = resultsource;
                    LanneNex.Utils.Pipe.Pipe.SendMessage("R:::" + rq.ToString());
                }
            }
            if (force || !Form1.RequestResults.ContainsKey(Form1.BETFAIR_AUS) || Form1.RequestResults[Form1.BETFAIR_AUS].Count > 0 || (LanneNex.Utils.Pipe.Pipe.IamServer && clientrequests.Count(p => (p.Key as RequestResult).MarketId == Form1.BETFAIR_AUS) > 0))
            {
                if (Url != "") Url += "|";
                Url += LanneNex.Settings1.Default["URL_RSS_BETFAIR_AUS"].ToString();
                if (LanneNex.Utils.Pipe.Pipe.IamClient)
                {
                    RequestResult rq = new RequestResult();
                    rq.EventType = "";
                    rq.MarketId = Form1.BETFAIR_AUS;
                    rq.MarketName = "";
                    rq.RaceTime = DateTime.MinValue;
                    rq.Source = resultsource;
                    LanneNex.Utils.Pipe.Pipe.SendMessage("R:::" + rq.ToString());
                }
            }
            if (force || !Form1.RequestResults.ContainsKey(Form1.BETFAIR_OTHERSPORTS) || Form1.RequestResults[Form1.BETFAIR_OTHERSPORTS].Count > 0 || (LanneNex.Utils.Pipe.Pipe.IamServer && clientrequests.Count(p => (p.Key as RequestResult).MarketId == Form1.BETFAIR_OTHERSPORTS) > 0))
            {
                if (Url != "") Url += "|";
                Url += LanneNex.Settings1.Default["URL_XML_BETFAIR_RESULTS"].ToString();
                if (LanneNex.Utils.Pipe.Pipe.IamClient)
                {
                    RequestResult rq = new RequestResult();
                    rq.EventType = "";
                    rq.MarketId = Form1.BETFAIR_OTHERSPORTS;
                    rq.MarketName = "";
                    rq.RaceTime = DateTime.MinValue;
                    rq.Source = resultsource;
                    LanneNex.Utils.Pipe.Pipe.SendMessage("R:::" + rq.ToString());
                }
            }
        }

        /// <summary>
        /// Snapshot taken at construction, so requests that arrive later are not seen by
        /// PerformTask.
        /// </summary>
        List<KeyValuePair<IClientRequests, List<string>>> clientrequests = null;
        

		/// <summary>
		/// Fetches and parses every feed in Url, then routes the collected results. Each exception
		/// is logged and reported, and the results gathered before the failure are still routed.
		/// </summary>
		public void PerformTask()
		{
			try
			{
				List<Result> results = new List<Result>();
				// Not being the server always ends here with an empty result set. The server
				// continues only when SOURCE0_RESULTS is set or at least one client request
				// exists.
				if ((!LanneNex.Utils.Pipe.Pipe.IamServer || !Form1.InO.BetOpt.SOURCE0_RESULTS) && (!LanneNex.Utils.Pipe.Pipe.IamServer || clientrequests.Count() == 0))
				{
					if (OnGetResults != null) OnGetResults(results.ToArray(), false, false, false);
					return;
				}

				if (String.IsNullOrEmpty(Url))
				{
					if (OnGetResults != null) OnGetResults(results.ToArray(), false, false, false);
					return;
				}

				// Shared by the feed parsers. In the RSS path it carries state from a title node
				// to the description node that follows it.
				Result result = new Result();
				Match match = null;

				try
				{
					// With betfair_api false nothing is fetched, and the empty list still goes
					// through the routing below.
					if (!betfair_api)
					{
					}
					else
					{
						if (!Form1.relive)
						{
							// Titles in the RSS feeds carry no year, so the current BST year is
							// used for every parsed time.
							int year = Utilities.ToBST(DateTime.Now).Year;
							// Reported before the loop, once per run, while StartDownloading is
							// called per URL that passes CheckUrl.
							LanneNex.ResultsManager.ReportRequest(resultsource, null, true);
							foreach (string ss in Url.Split(new char[] { '|' }))
							{
								// The XML feed skips the CheckUrl test here because it is checked
								// once per event type below, with the event type appended.
								bool isxml = ss == LanneNex.Settings1.Default["URL_XML_BETFAIR_RESULTS"].ToString();
								if (!isxml)
								{
									if (!LanneNex.ResultsManager.CheckUrl(ss))
									{
										continue;
									}
									LanneNex.ResultsManager.StartDownloading(resultsource);
								}
								System.Net.WebClient webClient = new System.Net.WebClient();
								// The proxy is set only when the PROXY_SUPPORT property is exactly
								// "1".
								if (Utilities.GetProperty("PROXY_SUPPORT") == "1")
								{
									if (Form1.relive)
									{
										WebProxy defaultProxy = WebProxy.GetDefaultProxy();
										defaultProxy.UseDefaultCredentials = true;
										webClient.Proxy = defaultProxy;
									}
									else webClient.Proxy = frmLogin.webProxy;
								}

								bool isaus = ss == LanneNex.Settings1.Default["URL_RSS_BETFAIR_AUS"].ToString();

								if (isxml)
								{
									// Collects the distinct event type numbers of all requested
									// other-sports markets. Each is looked up through
									// rowsmapHandle in the main grid, so every requested id needs
									// a row there. Each event type leads to one download.
									List<string> othersportseventtypes = new List<string>();
									if (Form1.RequestResults.ContainsKey(Form1.BETFAIR_OTHERSPORTS))
									{
										Form1.RequestResults[Form1.BETFAIR_OTHERSPORTS].ForEach(p =>
										{
											int et = (Form1.maingridviewstatic().GetRow(Form1.rowsmapHandle[p]) as LanneNex.BFMarket).EventType;
											string eventtype = et.ToString();
											if (!othersportseventtypes.Contains(eventtype)) othersportseventtypes.Add(eventtype);
										});
									}
									othersportseventtypes.ForEach(evt =>
									{
										// Request URL is the base URL followed directly by the
										// event type number, and an event type that fails CheckUrl
										// is skipped.
										if (!LanneNex.ResultsManager.CheckUrl(ss + evt)) return;
										LanneNex.ResultsManager.StartDownloading(resultsource);
										XmlSerializer serializer = new XmlSerializer(typeof(sport));
										StringReader sr = new StringReader(webClient.DownloadString(ss + evt));
										XmlTextReader reader = new XmlTextReader(sr);
										if (Form1.RequestResults.ContainsKey(Form1.BETFAIR_OTHERSPORTS))
										{
											sport user = null;
											try
											{
												// Markets whose id is not in the requested
												// other-sports list are dropped, so unrequested
												// markets never reach results.
												user = (sport)serializer.Deserialize(reader);
												// Markets are kept only when their id appears in the
												// requested other-sports list.
												List<sportMarket> markets = user.market.ToList().FindAll(p => Form1.RequestResults[Form1.BETFAIR_OTHERSPORTS].Contains((int)p.id));
												if (markets != null)
												{
													markets.ForEach(p =>
													{
														result = new Result();
														result.MarketId = (int)p.id;
														result.Name = p.displayName;
														result.Info = p.name;
														result.Source = resultsource;
														result.Winner = new List<string>();
														// The list wraps the single winners element, so each
														// market gets at most one winner, and none when
														// winners or its winner is null.
														new[] { p.winners }.ToList().ForEach(l =>
														{
															if (l?.winner != null) result.Winner.Add(l.winner.Value);
														});
														result.AllWinners = new List<string>(result.Winner);
														results.Add(result);
													});
												}
											}
											finally
											{
												reader.Close();
												sr.Close();
											}
										}
									});
								}
								else if (isaus)
								{
									Result result2 = null;
									string str2 = webClient.DownloadString(ss);
									// Groups: 1 meeting name, 2 race number, 3 track text in
									// parentheses, 4 the CDATA result order, 5 pubDate, 6 the guid
									// text after its last '='. Singleline lets one item span
									// several lines.
									string rps = @"<item>.*?<title>(.*?) Race (\d*?) \((.*?)\) - .*?</title>.*?<description><\!\[CDATA\[(.*?)\]\]></description>.*?<pubDate>(.*?)</pubDate>.*?<guid>.*?=(.*?)</guid>.*?</item>";
									Regex rex = new Regex(rps, RegexOptions.Singleline);
									MatchCollection mcr = rex.Matches(str2);
									foreach (Match m in mcr)
									{
										result = null;
										result2 = null;
										string res_name = m.Groups[1].Value;
										string res_number = m.Groups[2].Value;
										string res_track = m.Groups[3].Value;
										// Result lines are separated by "<br>" tags, and empty
										// pieces are dropped.
										string[] res_resultorder = m.Groups[4].Value.Trim().Split(new string[] { "<br>"}, StringSplitOptions.RemoveEmptyEntries);
										string res_date = m.Groups[5].Value;

										// A meeting name can match several abbreviation entries.
										// Each entry with a non-empty key yields one win result
										// and one place result.
										List<KeyValuePair<string, string>> kall = LanneNex.Abbreviations.AUS_ALL.FindAll(k => k.Value == res_name);
										if (kall != null)
										{
											foreach (KeyValuePair<string, string> kvpall in kall)
											{
												if (!String.IsNullOrEmpty(kvpall.Key))
												{
													result = new Result();
													result2 = new Result();
													result.Name = kvpall.Key + " R" + res_number;
													// The place result is named with "(Place)" between
													// the key and the race number, so both entries stay
													// distinct. Only the win result gets a MarketId.
													result2.Name = kvpall.Key + "  (Place) R" + res_number;
													result.Info = res_track;
													result2.Info = "(Place) " + res_track;
													result.Source = result2.Source = resultsource;
													int marketid = 0;
													// Group 6 always exists, so the check is always
													// true. A guid tail that is not an integer leaves
													// MarketId unset.
													if (m.Groups.Count > 5 && int.TryParse(m.Groups[6].Value, out marketid)) result.MarketId = marketid;
												}
												if (result == null) continue;

												if (!String.IsNullOrEmpty(result.Name))
												{
													result.Winner = new List<string>();
													result2.Winner = new List<string>();
													foreach (string line in res_resultorder)
													{
														// Each result line must contain '='; the runner is
														// the trimmed text after the first one. A line
														// without '=' throws, and the outer catch ends the
														// whole run.
														result.Winner.Add(line.Split(new char[] { '=' })[1].Trim());
														result2.Winner.Add(line.Split(new char[] { '=' })[1].Trim());
													}

												}
												// pubDate is read with the RFC1123 "R" pattern,
												// which expects a "GMT" suffix, so "+0000" is
												// rewritten first. Any other offset makes ParseExact
												// throw.
												DateTime sk = DateTime.ParseExact(res_date.Replace("+0000", "GMT"), "R", Form1.culture_GB);
												result.Day = result2.Day = sk.Day;
												result.Month = result2.Month = sk.Month.ToString();
												result.Time = result2.Time = sk.TimeOfDay;
												// Pairs without any winners are dropped. A kept pair
												// is added together, and each gets its own copy of
												// the winner list as AllWinners.
												if (result != null && result.Winner != null && result.Winner.Count > 0)
												{
													result.AllWinners = new List<string>(result.Winner);
													result2.AllWinners = new List<string>(result2.Winner);

													results.Add(result);
													results.Add(result2);
												}
											}
										}
									}
								}

								else
								{
									// Remaining feeds are streamed and read node by node. Text
									// nodes are interpreted by the name of the last element opened
									// before them.
									Stream data = webClient.OpenRead(ss);
									XmlTextReader reader = new XmlTextReader(data);
									LoginTask.LogRequest(ss);
									string currentElement = "";
									try
									{
										while (reader.Read())
										{
											switch (reader.NodeType)
											{
												case XmlNodeType.Element: // The node is an Element.

													Hashtable table = new Hashtable();

													String ns = reader.NamespaceURI;
													currentElement = reader.Name;
													if (reader.HasAttributes)
													{
														for (int i = 0; i < reader.AttributeCount; i++)
														{
															reader.MoveToAttribute(i);
															table.Add(reader.Name, reader.Value);
														}
													}
													break;
												case XmlNodeType.Text:
													if (currentElement == "title" && !isaus)
													{
														// Groups: 1 region prefix, 2 name, 3 day with
														// ordinal suffix, 4 month, 5 clock time containing
														// ':', 6 AM/PM, 7 trailing info. For "GB / Track 3rd
														// Mon - 7:30 PM Hcap" this gives Name "Track", day
														// 3, time "7:30", "PM", Info "Hcap".
														string regexp = @"(.*) \/ (.*) (.*) (.*) - (.*:[^ .]*) ([^ .]*) (.*)";
														MatchCollection mc = Regex.Matches(reader.Value, regexp);
														for (int i = 0; i < mc.Count; i++)
														{
															match = mc[i];

															// Only titles whose region is exactly gb, ire or
															// bags cards, or begins with one of the listed
															// prefixes, are kept.
															if (!match.Groups[1].Value.ToString().Trim().ToLower().Equals("gb") &&
																!match.Groups[1].Value.ToString().Trim().ToLower().Equals("ire") &&
																!match.Groups[1].Value.ToString().Trim().ToLower().Equals("bags cards") &&
																!match.Groups[1].Value.ToString().Trim().ToLower().StartsWith("us") &&
																!match.Groups[1].Value.ToString().Trim().ToLower().StartsWith("evening cards") &&
																!match.Groups[1].Value.ToString().Trim().ToLower().StartsWith("televised cards") &&
																!match.Groups[1].Value.ToString().Trim().ToLower().StartsWith("matinee cards") &&
																!match.Groups[1].Value.ToString().Trim().ToLower().StartsWith("rsa") &&
																!match.Groups[1].Value.ToString().Trim().ToLower().StartsWith("uae") &&
																!match.Groups[1].Value.ToString().Trim().ToLower().StartsWith("fra") &&
																!match.Groups[1].Value.ToString().Trim().ToLower().StartsWith("forecast betting") &&
																!match.Groups[1].Value.ToString().Trim().ToLower().StartsWith("ger"))
															{
																// A fresh Result with a null Name makes the
																// following description node be ignored, so winners
																// are never attached to a title that was filtered
																// out.
																result = new Result();
																continue;
															}


															result = new Result();
															result.Name = match.Groups[2].Value.ToString();
															result.Info = match.Groups[7].Value.ToString();
															result.Source = resultsource;

															int day = 0;
															// Strips ordinal suffixes, so "3rd" becomes 3. A day
															// that still fails to parse leaves Day unset and
															// uses 0 in the text parsed below.
															if (int.TryParse(match.Groups[3].Value.ToString().Replace("st", "").Replace("th", "").Replace("nd", "").Replace("rd", ""), out day))
																result.Day = day;

															result.Month = match.Groups[4].Value.ToString();

															DateTime t = DateTime.MinValue;

															try
															{
																// Builds text such as "3 Mon 2024 7:30:00 PM" for
																// en-GB parsing. An AM/PM field with any other value
																// is omitted, so the time is read as 24-hour. A
																// failed parse leaves t at DateTime.MinValue.
																DateTime.TryParse(day + " " + result.Month + " " + year + " " + match.Groups[5].Value.ToString() + ":00 " +
																	((match.Groups[6].Value.ToString() == "PM" || match.Groups[6].Value.ToString() == "AM") ?
																	match.Groups[6].Value.ToString() : ""), culture_GB, DateTimeStyles.None, out t);

															}
															catch
															{
																continue;
															}

															result.Time = TimeSpan.Parse(t.ToString("HH:mm:00"));

															// Times before 05:00 are treated as belonging to the
															// next day. A 2:15 AM race listed on the 3rd gets
															// Day 4, with the month taken from the advanced
															// date.
															if (result.Time.Hours < 5)
															{
																t = t.AddDays(1);
																result.Month = t.ToString("MMM", culture_GB);
																result.Day = t.Day;
															}

														}

													}
													else if (currentElement == "description" && !isaus && (Object)result.Name != null)
													{
														// Expects CR, LF and a tab, any text, four tabs,
														// then "Winner(s): " and the winners on the same
														// line.
														string regexp2 = "\\r\\n\\t.*\\t\\t\\t\\tWinner\\(s\\): (.*)";
														MatchCollection mc2 = Regex.Matches(reader.Value, regexp2);
														for (int i = 0; i < mc2.Count; i++)
														{
															match = mc2[i];
															string[] winners = null;
															// Winners are split on ',' without trimming each
															// name, so any space after a comma stays in the
															// name.
															winners = match.Groups[1].Value.ToString().Trim().Split(new char[] { ',' });
															result.Winner = new List<string>(winners);
															// Each match adds the same result object again, and
															// AllWinners is not set in this path.
															results.Add(result);
														}

													}
													break;
											}
										}
									}
									catch (Exception e)
									{
										// An error in one RSS feed is reported, and the loop moves
										// on to the next URL.
										Utilities.Exc(e);
                                        OnError.Invoke(resultsource);
									}
									finally
									{
										reader.Close();
									}
								}
							}
						}
					}
				}
				catch (Exception e)
				{
                    Utilities.Exc(e);
                    OnError.Invoke(resultsource);
			    }

				if (OnGetResults != null)
				{

                    // Server results are posted for client requests, but only when OnGetResults
                    // has a handler, because this sits inside that check.
                    if (LanneNex.Utils.Pipe.Pipe.IamServer && clientrequests.Count() > 0)
                    {
                        LanneNex.ResultsManager.PostBFResults(results);
                    }

                    // Local subscribers get results only on the server with SOURCE0_RESULTS set.
                    // Otherwise both tab result dictionaries are cleared instead.
                    if (LanneNex.Utils.Pipe.Pipe.IamServer && Form1.InO.BetOpt.SOURCE0_RESULTS)
                    {
                        OnGetResults(results.ToArray(), false, false, false);
                    }
                    else
                    {
						GetResultsTask_Tab.TabResults_Dictionary = GetResultsTask_Tab.TabResults_Dictionary_G = null;
					}
				}

			}
			catch (Exception e)
			{
				Utilities.Exc(e);
                OnError.Invoke(resultsource);
			}
            // Runs after any caught exception, but the two early returns above exit before
            // reaching it.
            LanneNex.ResultsManager.StopDownloading(resultsource);
		}

		/// <summary>
		/// Read only by PerformTask. It is set by the constructor before the task runs.
		/// </summary>
		private bool betfair_api = false;
	}
}
