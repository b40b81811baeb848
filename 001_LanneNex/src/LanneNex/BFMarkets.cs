/*
 * Models one exchange market, built either from a catalogue entry by the constructor or from a
 * navigation tree walked recursively by decodeChild. decodeChild gives each child node a clone of
 * a partly filled market, so each branch builds its own path lists, and only MARKET nodes are
 * added to the result dictionary. After a dictionary is built, SetRaceExtras runs on each market:
 * it links place markets to a winner market and splits the race name into race number, distance
 * and extra info. Many display properties read shared static state on Form1, such as wallet P/L,
 * bets, winners and image index lists, and copy what they compute into matching *Cached
 * properties. HeadSelections is a selection with id 0 named "Book %", and AddSelections puts it
 * first in every selection list it builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpAPI5;
using Api_ng_sample_code.TO;
using System.Windows.Forms;
using CSharpAPI5.Utils;

namespace LanneNex
{
	[Serializable]
	public class BFMarket
	{
		/// <summary>
		/// Static switch shared by all markets; when true, Bets returns one line per bet instead of
		/// the per-status count summary.
		/// </summary>
		public static bool OUTPUT_EXPORT = false;
		public static DateTime _BeginDate = new DateTime(1970, 1, 1);
		//i use a class level variable to keep track of the already defined events and event types in order to save the parse time of the properties value
		private List<string> namesList = new List<string>();
		/// <summary>
		/// eventList holds ids and namesList holds names, one entry per tree level from event type
		/// down to market; Clone copies both so sibling branches never share them.
		/// </summary>
		private List<string> eventList = new List<string>();
		/// <summary>
		/// Set only by SetRelatedWinnerMarket, for place race markets; once set, MarketName2 and
		/// the race-name parsing read the linked market's name instead of this one's.
		/// </summary>
		public KeyValuePair<int, BFMarket>? RelatedWinnerMarket = null;

		/// <summary>
		/// These three are filled only by SetRaceExtras. They stay null when the event type is not
		/// 7 or 4339, or when the name has too few space-separated parts.
		/// </summary>
		private string distanceStr = null;
		private string raceNumber = null;
		private string extraEventInfo = null;

		//this can be called after initializing the BFMarkets set
		public void SetRaceExtras(Dictionary<int, BFMarket> DictMarkets = null, List<BFMarket> ListMarkets = null)
		{
			// Any exception is swallowed without logging, and the parsed fields keep whatever
			// values they already had.
			try
			{
				// Linking must come first, because the name split below comes from the related
				// market when one was found.
				SetRelatedWinnerMarket();

				if (EventType == 7) //horseracing
				{
					//GB-
					//2m4f Hcap Chs
					//also some like "87th Cheltenham 3m2½f Mares 4yo+⁄ 5yo+ Nov Hrd"

					//AUS-
					//R1 900m Mdn
					if (Country == "GB" || Country == "IE")
					{
						// Splits into at most two parts, e.g. "2m4f Hcap Chs" gives distance
						// "2m4f" and extra "Hcap Chs". A name with no space leaves both fields
						// unchanged.
						string[] s = (this.RelatedWinnerMarket.HasValue ? this.RelatedWinnerMarket.Value.Value.MarketName2 : this.MarketName2).Split(new char[] { ' ' }, 2);
						if (s.Length > 1)
						{
							distanceStr = s[0];
							extraEventInfo = s[1];
						}
					}
					else //non-gb non-irish
					{
						// Splits into at most three parts, e.g. "R1 900m Mdn" gives race "R1",
						// distance "900m" and extra "Mdn". With fewer than three parts nothing is
						// set.
						string[] s = (this.RelatedWinnerMarket.HasValue ? this.RelatedWinnerMarket.Value.Value.MarketName2 : this.MarketName2).Split(new char[] { ' ' }, 3);
						if (s.Length > 2)
						{
							raceNumber = s[0];
							distanceStr = s[1];
							extraEventInfo = s[2];
						}
					}
				}
				else if (EventType == 4339) //grey hound racing
				{
					//AUS-------
					//Race 7 520m Sp 1
					//Race 10 520m Hcap 2

					//GBR---
					//Dons Drift-----------516m Hrd
					//Towcester----508m Pro Shp

					if (Country == "GB") //465m Gov/Glp 10:38
					{
						// Unlike the horse racing branch, the first token goes to ExtraEventInfo
						// and the remainder to DistanceStr.
						string[] s = (this.RelatedWinnerMarket.HasValue ? this.RelatedWinnerMarket.Value.Value.MarketName2 : this.MarketName2).Split(new char[] { ' ' }, 2);
						if (s.Length > 1)
						{
							extraEventInfo = s[0];
							distanceStr = s[1];
						}
					}
					else //413m AM 12:31
					{
						// Same three-way split as non-GB horse racing: the first token goes to the
						// race number, the second to distance and the rest to extra info.
						string[] s = (this.RelatedWinnerMarket.HasValue ? this.RelatedWinnerMarket.Value.Value.MarketName2 : this.MarketName2).Split(new char[] { ' ' }, 3);
						if (s.Length > 2)
						{
							raceNumber = s[0];
							distanceStr = s[1];
							extraEventInfo = s[2];
						}
					}
				}
			}
			catch (Exception x) { }
		}

		/// <summary>
		/// Uses the related winner market's MarketName2 if linked, otherwise the last NamesHier
		/// entry, otherwise "". That last entry is MarketName for catalogue markets and the market
		/// node's name for navigation markets.
		/// </summary>
		public string MarketName2 => this.RelatedWinnerMarket.HasValue ? this.RelatedWinnerMarket.Value.Value.MarketName2 : this.NamesHier != null && this.NamesHier.Length > 0 ? NamesHier.Last() : "";

		public bool LastMinuteRunners { get; set; }

		public bool LastMinuteMarketInfo { get; set; }

		public double? pl_cached { get; set; }

		public double? pl
		{
			get
			{
				try
				{
					// The assignment both stores and returns the value. The result is null unless
					// the market has a wallet_pl entry and also appears in placedBets.
					return (Form1.wallet_pl.ContainsKey(this.MarketId) && Form1.placedBets.Contains(this.MarketId)) ? pl_cached = Form1.wallet_pl[MarketId] : pl_cached = null;
				}
				catch (Exception x) { Utilities.Exc(x); }
				// Reached only after an exception; pl_cached keeps its previous value.
				return null;
			}
		}

		public List<Selections> Selections
		{
			get
			{
				return this.selections;
			}
			set
			{
				this.selections = value;
			}
		}

		public List<MarketReason> MarketReasons { get { return Form1.GetMarketReasons(this.MarketBFHandle); } }

		public List<MatchedBet> MatchedBets
		{
			get
			{
				try
				{
					// Failures are logged and an empty list is returned instead.
					return Form1.GetSettledBets(MarketBFHandle, IncludeMatchedBets.OnlyIfNotSettled);
				}
				catch (Exception x) { Utilities.Exc(x); }

				return new List<MatchedBet>();
			}
		}

		public DateTime LocalStartDate { get { return Utilities.GetLocalTime(StartDate, TimeSpan.FromTicks(0L)); } }

		private List<string> fullbets = new List<string>();

		private bool? selected = null;
		public bool? Selected { get { return selected; } set { selected = value; } }

		public object BetsCached { get; set; }
		/// <summary>
		/// Summary such as "2 Matched / 1 Settled". Each number counts distinct selections with
		/// that status, not bets: three matched bets on two runners count as 2.
		/// </summary>
		public object Bets
		{
			get
			{
				string betPatterns = "";
				string status = "";
				try
				{
					var rasons = Form1.GetMarketReasons(this.MarketId);
					var cntr = rasons.Count;

					// Any market reason makes "No Bet" the fallback text when no bet status is
					// counted.
					if (cntr > 0)
					{
						status = "No Bet";
					}

					// When Form1.MatchedBets is null, counting is skipped and the result is just
					// "No Bet" or "".
					if (Form1.MatchedBets != null)
					{
						var mbitsAll = Form1.GetSettledBets(this.MarketId, IncludeMatchedBets.OnlyIfNotSettled);
						var mbits = mbitsAll.FindAll((p) => p.MarketId == this.MarketId);
						var mbsgroups = mbits.GroupBy(p => p.Status);
						int matched = 0, unmatched = 0, settled = 0, voided = 0, lapsed = 0;
						mbsgroups.ToList().ForEach(p =>
						{
							if (p.Key == Api_ng_sample_code.TO.BetStatus.MATCHED)
								matched = p.GroupBy(k => k.SelectionId).Count();
							else if (p.Key == Api_ng_sample_code.TO.BetStatus.UNMATCHED)
								unmatched = p.GroupBy(k => k.SelectionId).Count();
							else if (p.Key == Api_ng_sample_code.TO.BetStatus.VOIDED)
								voided = p.GroupBy(k => k.SelectionId).Count();
							else if (p.Key == Api_ng_sample_code.TO.BetStatus.SETTLED)
								settled = p.GroupBy(k => k.SelectionId).Count();
							else if (p.Key == Api_ng_sample_code.TO.BetStatus.LAPSED)
								lapsed = p.GroupBy(k => k.SelectionId).Count();
						});
						// No bets and no reasons returns null, and BetsCached is left as it was.
						if (matched == 0 && settled == 0 && voided == 0 && lapsed == 0 && unmatched == 0 && cntr == 0)
						{
							return null;
						}

						if (matched > 0)
						{
							if (betPatterns != "") betPatterns += " / ";
							betPatterns += matched + " Matched";
						}
						if (unmatched > 0)
						{
							if (betPatterns != "") betPatterns += " / ";
							betPatterns += unmatched + " Unmatched";
						}
						if (settled > 0)
						{
							if (betPatterns != "") betPatterns += " / ";
							betPatterns += settled + " Settled";
						}
						if (voided > 0)
						{
							if (betPatterns != "") betPatterns += " / ";
							betPatterns += voided + " Voided";
						}
						if (lapsed > 0)
						{
							if (betPatterns != "") betPatterns += " / ";
							betPatterns += lapsed + " Lapsed";
						}
					}
					// The export path returns lines like "name typeSize@Price status pl", with two
					// decimals in GB culture. It returns before BetsCached is updated.
					if (betPatterns == "") betPatterns = status; else
					{
						if (BFMarket.OUTPUT_EXPORT)
						{
							return String.Join("\n", Form1.GetSettledBets(this.MarketId, IncludeMatchedBets.OnlyIfNotSettled).Select(p => $"{p.SelectionName} {p.Type}{p.Size.ToString("0.00", Form1.culture_GB)}@{p.Price.ToString("0.00", Form1.culture_GB)} {p.Status}" + (p.Pl.HasValue ? " " + p.Pl.Value.ToString("0.00", Form1.culture_GB) : "")).ToArray());
						}
					}
					this.BetsCached = betPatterns;
				}
				catch (Exception x) { Utilities.Exc(x); }

				// After an exception this returns whatever text was built so far.
				return betPatterns;
			}
		}

		public string WinnersCached { get; set; }

		public string Winners
		{
			get
			{
				try
				{
					// Built once from Form1.winners: split on '|', emptied parts dropped, the rest
					// trimmed and joined with newlines, e.g. "A | B|" gives "A\nB". Later changes
					// to Form1.winners are not seen until WinnersCached is reset to null.
					if (this.WinnersCached == null)
					{
						if (Form1.winners.ContainsKey(this.MarketId))
						{
							var winners = Form1.winners[this.MarketId].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
							winners = winners.AsQueryable().Select(m => m.Trim()).ToList();
							this.WinnersCached = (String.Join("\n", winners.ToArray()));
							return this.WinnersCached;
						}
						else
							return null;
					}
					else
						return this.WinnersCached;
				}
				catch (Exception x) { Utilities.Exc(x); }
				return "";
			}
		}

		public int FlagIndex_cached { get; set; }
		/// <summary>
		/// Position of Country in Form1.flagsimageindeces, or -1 if absent. Each read also updates
		/// FlagIndex_cached.
		/// </summary>
		public int FlagIndex
		{
			get
			{
				try
				{
					if (Form1.flagsimageindeces.Contains(this.Country))
					{
						return FlagIndex_cached = Form1.flagsimageindeces.IndexOf(this.Country);
					}
					else
						return FlagIndex_cached = -1;
				}
				catch (Exception x) { Utilities.Exc(x); }
				return -1;
			}
		}

		public int EventIndex_cached { get; set; }
		/// <summary>
		/// Same lookup as FlagIndex, using the event type id as a string.
		/// </summary>
		public int EventIndex
		{
			get
			{
				try
				{
					if (Form1.eventsimageindeces.Contains(EventType.ToString()))
					{
						return EventIndex_cached = Form1.eventsimageindeces.IndexOf(EventType.ToString());
					}
					else
						return EventIndex_cached = -1;
				}
				catch (Exception x) { Utilities.Exc(x); }
				return -1;
			}
		}

		public string EventName { get { return Form1.FindEventType(this.EventType); } }

		private string ifnullempty(object o)
		{
			if (o == null) return ""; else return o.ToString();
		}

		/// <summary>
		/// Reflection reads every public property and joins the values, each followed by a space,
		/// with null shown as "". This runs computed getters such as pl, Bets and Winners, which
		/// touch Form1 state and their caches. Any exception makes the whole result "".
		/// </summary>
		public string GetAllProperties()
		{
			try
			{
				string allProperties = "";
				foreach (object value in typeof(BFMarket).GetProperties().Select(p => ifnullempty(p.GetValue(this, null))).ToArray())
					allProperties = allProperties + value.ToString() + " ";
				return allProperties;
			}
			catch (Exception x) { Utilities.Exc(x); }
			return "";
		}

		public int MarketBFHandle { get; set; }

		public string MarketName { get; set; }//marketName

		public MarketBettingType MarketType { get; set; } //marketType

		public MarketStatus Status { get; set; } //marketStatus

		public Form1.MarketStatus MarketStatus { get; set; }//extra

		public int MarketStatusIndex { get { return (int)MarketStatus; } }

		public DateTime StartDate { get; set; } //marketStartTime

		public string MenuPath { get; set; }
		public string EventHierarchy { get; set; }
		public string[] EventsHier { get; set; }
		public string[] NamesHier { get; set; }

		public int Delay { get; set; } //delay

		public int ExchangeID { get; set; } //exchangeId

		public string Country { get; set; } //from event object

		public string Venue { get; set; } //from event object

		public DateTime LastRefresh { get; set; }

		public int NumberOfRunners { get; set; } //numberOfRunners

		public int NumberOfActiveRunners { get; set; } //numberOfActiveRunners

		public int NumberOfWinners { get; set; } //numberOfWinners

		public double? TotalAmountMatched { get; set; } //totalAmountMatched

		public bool BSPMarket { get; set; } //bspMarket

		public bool TurningInPlay { get; set; } //turningInPlay

		public bool InRunning { get; set; } //inRunning
		public int MarketId { get { return this.MarketBFHandle; } }
		/// <summary>
		/// ExchangeID 1 reads as "UK" and any other value as "AUS". Setting any text other than
		/// "uk" (any case) stores 2.
		/// </summary>
		public string Exchange { get { return this.ExchangeID == 1 ? "UK" : "AUS"; } set { if (value.ToLower() == "uk") this.ExchangeID = 1; else this.ExchangeID = 2; } }

		public int EventType { get; set; }
		public bool IsRaceMarket => EventType == 7 || EventType == 4339;

		public string DistanceStr => distanceStr;
		public string RaceNumber => raceNumber;
		public string ExtraEventInfo => extraEventInfo;

		public string WinMarket { get; set; }

		/// <summary>
		/// Once RelatedWinnerMarket is set, MarketName2 returns the linked market's name, so this
		/// check then reads that name rather than this market's own.
		/// </summary>
		public bool IsPlaceMarket()
		{
			return (EventType == 7 || EventType == 4339) && MarketName2.ToLower().Contains("place");
		}

		public BFMarket()
		{
		}

		//build the market from a catalogue entry
		public BFMarket(MarketCatalogue market)
		{
			try
			{
				// MarketId has the form "<exchange>.<handle>", e.g. "1.123456" gives ExchangeID 1
				// and handle 123456. A parse failure is logged and leaves the market partly
				// filled.
				string[] ids = market.MarketId.Split(new char[] { '.' });
				MarketBFHandle = int.Parse(ids[1]);
				MarketName = market.MarketName;
				MarketType = market.Description.BettingType;
				Status = Api_ng_sample_code.TO.MarketStatus.OPEN;
				StartDate = market.Description.MarketTime;
				// With a competition the hierarchies gain one level, so EventsHier has 4 entries
				// instead of 3; its second-to-last entry is the competition id rather than the
				// event id.
				if (market.Competition == null)
				{
					MenuPath = market.EventType.Name + "\\" + market.Event.Name + "\\" + market.MarketName;
					EventHierarchy = market.EventType.Id + "/" + market.Event.Id + "/" + ids[1];
					EventsHier = new string[] { market.EventType.Id, market.Event.Id, ids[1] };
					EventType = int.Parse(market.EventType.Id);
					NamesHier = new string[] { market.EventType.Name, market.Event.Name, market.MarketName };
				}
				else
				{
					MenuPath = market.EventType.Name + "\\" + market.Event.Name + "\\" + market.Competition.Name + "\\" + market.MarketName;
					EventHierarchy = market.EventType.Id + "/" + market.Event.Id + "/" + market.Competition.Id + "/" + ids[1];
					EventsHier = new string[] { market.EventType.Id, market.Event.Id, market.Competition.Id, ids[1] };
					EventType = int.Parse(market.EventType.Id);
					NamesHier = new string[] { market.EventType.Name, market.Event.Name, market.Competition.Name, market.MarketName };
				}
				// Delay is fixed at 0, so InRunning always ends up false here.
				Delay = 0;
				if (Status == Api_ng_sample_code.TO.MarketStatus.OPEN && Delay > 0)
					InRunning = true;
				else
					InRunning = false;
				ExchangeID = int.Parse(ids[0]);
				Country = market.Event.CountryCode;
				NumberOfRunners = market.Runners.Count();
				// A "WIN" market type gets 1 winner; every other type gets 2.
				if (market.Description.MarketType.Equals("WIN"))
				{
					NumberOfWinners = 1;
				}
				else
					NumberOfWinners = 2;
				TotalAmountMatched = market.TotalMatched;
				BSPMarket = market.Description.IsBspMarket;
				TurningInPlay = market.Description.IsTurnInPlayEnabled;
				// InitValues must run before UpdateValues, because UpdateValues overwrites the
				// default status. With Status OPEN and InRunning false, the result depends only on
				// TurningInPlay.
				InitValues();
				UpdateValues();
			}
			catch (Exception x)
			{
				Utilities.Exc(x);
			}
		}

		public void InitValues()
		{
			Selected = false;
			MarketStatus = Form1.MarketStatus.NONTURNINGINPLAY;
		}

		/// <summary>
		/// In-running outranks turning-in-play. Any status other than open, active or suspended
		/// maps to CLOSED.
		/// </summary>
		public void UpdateValues()
		{
			if (Status == Api_ng_sample_code.TO.MarketStatus.OPEN || Status == Api_ng_sample_code.TO.MarketStatus.ACTIVE)
			{
				if (InRunning)
					MarketStatus = Form1.MarketStatus.RUNNING;
				else if (TurningInPlay)
					MarketStatus = Form1.MarketStatus.TURNINGINPLAY;
				else
					MarketStatus = Form1.MarketStatus.NONTURNINGINPLAY;
			}
			else if (Status == Api_ng_sample_code.TO.MarketStatus.SUSPENDED)
				MarketStatus = Form1.MarketStatus.SUSPENDED;
			else
				MarketStatus = Form1.MarketStatus.CLOSED;
		}

		//parse response from GetNavigationData
		public static Dictionary<int, BFMarket> ParseNavigationDataResp(NavigationRoot marketData, int?[] eventTypes)
		{
			//avoid null
			if (marketData == null)
			{
				// A null response gives an empty dictionary.
				return new Dictionary<int, BFMarket>();
			}

			List<string> evts = new List<string>();
			// Runs outside the try, so a null entry in eventTypes throws to the caller.
			foreach (var ett in eventTypes)
			{
				evts.Add(ett.Value.ToString());
			}

			Dictionary<int, BFMarket> dictMarkets = new Dictionary<int, BFMarket>();
			try
			{
				//find the "Children" property in the response
				foreach (NavigationChild parent in marketData.Children)
				{
					// Only top-level children whose Id is one of the requested event types are
					// walked, and each starts from a fresh market.
					if (evts.Contains(parent.Id))
						decodeChild(parent, new BFMarket(), dictMarkets);
				}
			}
			catch (Exception x) { Utilities.Exc(x); }
			//final market catalogue!
			foreach (var dm in dictMarkets)
			{
				// Runs after the whole tree is parsed. Exceptions inside SetRaceExtras are
				// swallowed there.
				dm.Value.SetRaceExtras(dm.Value.IsPlaceMarket() ? dictMarkets : null);
			}
			return dictMarkets;
		}

		//the response has a pyramid hierarchy
		private static void decodeChild(NavigationChild child, BFMarket market, Dictionary<int, BFMarket> marketlist)
		{
			// EVENT_TYPE starts the path and sets EventType, EVENT and RACE append a level and may
			// set Country, and GROUP only descends. Each recursive call gets a clone, and an
			// exception in one call is logged there without stopping its siblings.
			try
			{
				if (child.Type == "MARKET")
				{
					//races keep only win, place and forecast markets
					if (market.EventType == 7 || market.EventType == 4339)
					{
						// Race markets of any other type are dropped without being added.
						if (child.MarketType != "WIN" &&
							child.MarketType != "PLACE" &&
							child.MarketType != "OTHER_PLACE" &&
							child.MarketType != "FORECAST")
						{
							market = null;
							return;
						}
					}

					//filter only markets due in next 24 hours
					if ((DateTime.Compare(child.MarketStartTime.Value, DateTime.Now.ToUniversalTime())) > 0 &&
						DateTime.Compare(child.MarketStartTime.Value, DateTime.Now.AddHours(24).ToUniversalTime()) < 0)
					{
						market.MenuPath = market.MenuPath + "\\" + child.Name;
						market.EventHierarchy = market.EventHierarchy + "/" + child.Id.Split('.')[1];
						// The node id's second '.'-separated part is the handle, e.g. "1.234"
						// gives 234.
						market.MarketBFHandle = Convert.ToInt32(child.Id.Split('.')[1]);
						market.MarketName = child.Name;
						market.Venue = child.Venue;
						// Overwrites the value just set with the last name recorded by an ancestor
						// (a RACE venue or an EVENT name), before this market's own name is
						// appended.
						market.Venue = market.namesList.LastOrDefault();
						market.Status = Api_ng_sample_code.TO.MarketStatus.OPEN;
						market.StartDate = child.MarketStartTime.Value;
						// A missing winner count defaults to 1.
						if (!child.NumberOfWinners.HasValue)
						{
							market.NumberOfWinners = 1;
						}
						else
						{
							market.NumberOfWinners = child.NumberOfWinners.Value;
						}
						market.ExchangeID = Convert.ToInt32(child.ExchangeId);
						market.WinMarket = child.MarketType;
						market.eventList.Add(market.MarketBFHandle.ToString());
						market.namesList.Add(child.Name);
						// Snapshots whose last entries are this market's name and handle.
						market.NamesHier = market.namesList.ToArray();
						market.EventsHier = market.eventList.ToArray();
						market.InRunning = false;
						market.TurningInPlay = false;
						market.InitValues();
						market.UpdateValues();
						// A duplicate handle replaces the earlier market with this one.
						if (marketlist.ContainsKey(market.MarketBFHandle))
						{
							marketlist.Remove(market.MarketBFHandle);
							marketlist.Add(market.MarketBFHandle, market);
						}
						else
						{
							marketlist.Add(market.MarketBFHandle, market);
						}
					}
				}
				else if (child.Type == "RACE")
				{
					market.eventList.Add(child.Id);
					market.namesList.Add(child.Venue);
					market.MenuPath = market.MenuPath + "\\" + child.Venue + "\\" + child.Name;
					market.EventHierarchy = market.EventHierarchy + "/" + child.Id;
					market.MarketName = child.Venue;
					// A null country keeps the inherited value; an empty one becomes "N/A".
					if (child.CountryCode != null)
					{
						if (child.CountryCode == "")
						{
							market.Country = "N/A";
						}
						else
						{
							market.Country = child.CountryCode;
						}
					}
					foreach (NavigationChild pc in child.Children)
					{
						decodeChild(pc, market.Clone(), marketlist);
					}
				}
				else if (child.Type == "EVENT")
				{
					market.MenuPath = market.MenuPath + "\\" + child.Name;
					market.EventHierarchy = market.EventHierarchy + "/" + child.Id;
					if (child.CountryCode != null)
					{
						if (child.CountryCode == "")
						{
							market.Country = "N/A";
						}
						else
						{
							market.Country = child.CountryCode;
						}
					}
					market.eventList.Add(child.Id);
					market.namesList.Add(child.Name);
					foreach (NavigationChild pc in child.Children)
					{
						decodeChild(pc, market.Clone(), marketlist);
					}
				}
				else if (child.Type == "GROUP")
				{
					// GROUP nodes add nothing to the path or lists; they only descend.
					foreach (NavigationChild pc in child.Children)
					{
						decodeChild(pc, market.Clone(), marketlist);
					}
				}
				else if (child.Type == "EVENT_TYPE")
				{
					// Restarts MenuPath and EventHierarchy instead of appending to them.
					market.MenuPath = child.Name;
					market.EventHierarchy = child.Id;
					market.EventType = Convert.ToInt32(child.Id);
					market.eventList.Add(child.Id);
					market.namesList.Add(child.Name);
					foreach (NavigationChild pc in child.Children)
					{
						decodeChild(pc, market.Clone(), marketlist);
					}
				}
			}
			catch (Exception x)
			{
				Utilities.Exc(x);
				market = null;
			}
		}


		//deep copy of one object
		//the "Cloneable" interface is not good because it doesn't allow the copy of individual properties and just
		//does the complete copy of the object
		public BFMarket Clone()
		{
			// MemberwiseClone copies fields shallowly, so the two lists are copied below. That
			// keeps Add calls in one branch from reaching other branches. Arrays such as NamesHier
			// stay shared, but the shown code only ever replaces them.
			BFMarket marketClone = (BFMarket)this.MemberwiseClone();

			//clone also the list of events' IDsand names
			List<string> newEventListClone = new List<string>();
			newEventListClone.AddRange(this.eventList);
			marketClone.eventList = newEventListClone;

			List<string> newNamesListClone = new List<string>();
			newNamesListClone.AddRange(this.namesList);
			marketClone.namesList = newNamesListClone;

			return marketClone;
		}
		/// <summary>
		/// On the first call, builds the static reference list from FormMarkets.allmarkets["7"] and
		/// ["4339"]; markets added there afterwards are not seen. A match needs the same
		/// second-to-last EventsHier entry, the same StartDate and a different handle, and the
		/// first match wins.
		/// </summary>
		private void SetRelatedWinnerMarket()
		{
			//set related winner market
			if ((EventType == 7 || EventType == 4339) && IsPlaceMarket())
			{
				if (NonPlacedMarketForReference == null)
				{
					NonPlacedMarketForReference = new List<BFMarket>();
					foreach (var m in FormMarkets.allmarkets["7"]) NonPlacedMarketForReference.Add(m);
					foreach (var m in FormMarkets.allmarkets["4339"]) NonPlacedMarketForReference.Add(m);
				}
				if (NonPlacedMarketForReference != null)
				{
					var rm = NonPlacedMarketForReference.ToList().Find(p => p.EventsHier[p.EventsHier.Length - 2] == this.EventsHier[this.EventsHier.Length - 2] && p.StartDate == this.StartDate && p.MarketBFHandle != this.MarketBFHandle);
					if (rm != null)
					{
						RelatedWinnerMarket = new KeyValuePair<int, BFMarket>(rm.MarketBFHandle, rm);
					}
				}
			}
		}

		//parse response from GetMarketCatalogue
		//the internals of the individual market could be updated when the market is checked
		public static Dictionary<int, BFMarket> ParseGetAllMarketsResp(List<MarketCatalogue> marketData)
		{
			Dictionary<int, BFMarket> dictMarkets = new Dictionary<int, BFMarket>();
			
			try
			{
				// A null list throws, is logged, and the empty dictionary is returned.
				if (marketData.Count == 0)
					return new Dictionary<int, BFMarket>();

				foreach (MarketCatalogue market in marketData)
				{
					BFMarket bfMarket = new BFMarket(market);
					// A duplicate handle throws here and is caught. That stops the loop and skips
					// SetRaceExtras, so a partly filled dictionary is returned.
					dictMarkets.Add(bfMarket.MarketBFHandle, bfMarket);
				}
				//final market catalogue!
				foreach (var dm in dictMarkets)
				{
					dm.Value.SetRaceExtras(dm.Value.IsPlaceMarket() ? dictMarkets : null);
				}
			}
			catch (Exception x) { Utilities.Exc(x); }

			return dictMarkets;
		}

		//helper method for string splitting
		private static List<string> SplitString(string input, char character)
		{
			// Splits on the given character except where it directly follows a backslash, which
			// stays in the part. The appended ':' flushes the last part when ':' is the delimiter,
			// e.g. "a:b\:c" gives ["a", "b\:c"].
			List<string> splitList = new List<string>();
			try
			{
				bool isMatch = false;
				string currentSplitPart = "";
				input += ':';
				for (int i = 0; i < input.Length; i++)
				{

					if (!isMatch && input[i] == character)
					{
						splitList.Add(currentSplitPart);
						currentSplitPart = "";
					}
					else
					{
						currentSplitPart += input[i];
					}
					if (input[i] == '\\')
					{
						isMatch = true;
					}
					else
					{
						isMatch = false;
					}
				}
			}
			catch (Exception x) { Utilities.Exc(x); }
			return splitList;
		}
		public const char MARKETDELIMITER = ':';
		public const char MARKETFIELDDELIMITER = '~';

		/// <summary>
		/// Excluded from serialization; filled by AddSelections.
		/// </summary>
		[NonSerialized]
		private List<Selections> selections = null;
		internal void AddSelections()
		{
			try
			{
				// When AllRunners has no entry for this market, Selections is left unchanged.
				// Otherwise it is rebuilt from (selection id, name) pairs, and a runner that fails
				// is logged and skipped.
				if (Form1.AllRunners.ContainsKey(MarketId))
				{
					List<Selections> sels = new List<Selections>();
					((System.Collections.IEnumerable)Form1.AllRunners[MarketId]).Cast<KeyValuePair<int, string>>().ToList().ForEach(
					  k =>
					  {
						  try
						  {
							  sels.Add(new Selections(MarketId, k.Key) { selectionName = k.Value });
						  }
						  catch (Exception x) { Utilities.Exc(x); }
					  });
					// The head entry always goes to index 0, ahead of the runners.
					sels.Insert(0, new HeadSelections(MarketId));
					this.Selections = sels;
				}
			}
			catch (Exception x)
			{
				Utilities.Exc(x);
			}
		}

		public bool Updated { get; set; }

		/// <summary>
		/// Static, so every market shares it. It is filled once by the first place market that
		/// SetRelatedWinnerMarket links.
		/// </summary>
		private static List<BFMarket> NonPlacedMarketForReference = null;
	}

	public class HeadSelections : Selections
	{
		/// <summary>
		/// Uses selection id 0 so it stays apart from the real runner entries.
		/// </summary>
		public HeadSelections(int marketid) : base(marketid, 0)
		{
			selectionName = "Book %";
		}
	}
}
