/*
 * Downloads a delimited list of remote selections from a user-configured URL and matches each row
 * against the loaded markets in Form1.BFMarkets and their runners. A property-grid button runs
 * UserTriggerHandler, which checks authentication and calls DownloadRemoteSelection. When the
 * download ends, d_DownloadCompleted passes the text to UseData, which splits it with CsvParser,
 * wraps the rows in RSData/RSRow and calls ParseData, which runs ParseLine on each row. ParseLine
 * fills a SelectionDetails through ParseToken, then FindSelectionIfAvailable and FindSelection
 * narrow markets by id, start time and name, and selections by id or runner name. Shared static
 * state: RSelection carries the latest download outcome to its Completed subscribers, Current
 * holds the last parsed data, and selectionsadded marks the one-time runner load in
 * FindTokensType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CSharpAPI5;
using CSharpAPI5.Utils;
using Newtonsoft.Json;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using HtmlAgilityPack;
using Microsoft.VisualBasic.FileIO;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace LanneNex
{
    public static class RemoteSelectionsCommon
    {
        public static void UserTriggerHandler(object o, EventArgs e)
        {
            try
            {
                // Matching needs the full market list, so the download is refused while markets
                // are empty or still loading.
                if (Form1.BFMarkets.Count == 0 || !Form1.AllMarketsLoaded)
                {
                    XtraMessageBox.Show("Please try downloading the remote selections after the loading of the markets has been completed.");
                    return;
                }
                Form1.mainform.OpenWaitForm();
                // The sender is the grid's ButtonEdit. Its Tag is the RepositoryItem, whose Tag is
                // the grid row. That row leads to the property grid, whose SelectedObject is the
                // RemoteSelections being edited.
                PGridEditorRow editoreow = ((o as ButtonEdit).Tag as RepositoryItem).Tag as PGridEditorRow;
                RemoteSelections rs = (editoreow.Grid as DevExpress.XtraVerticalGrid.PropertyGridControl).SelectedObject as RemoteSelections;
                if (!rs.CheckAuthentication())
                {
                    XtraMessageBox.Show("User authentication failed");
                    Form1.CloseWaitForm();
                    return;
                }
                var result = DownloadRemoteSelection(rs);
                // Failure messages are shown here. On success, the remote-selection grid and
                // result group are reloaded through Invoke on the main form.
                result.Completed += (sender, e2) =>
                {
                    if (!(sender as RemoteSeletionResult).Success)
                    {
                        if ((sender as RemoteSeletionResult).Message != null)
                        XtraMessageBox.Show((sender as RemoteSeletionResult).Message);
                    }
                    else
                    {
                        Form1.mainform.Invoke(new MethodInvoker(() =>
                        {
                            Form1.mainform.remoteSelectionsGridControl_Load(null, null);
                            Form1.mainform.remoteselectionresultControlGroup_Shown(null, null);
                        }));
                    }
                    Form1.CloseWaitForm();
                };
                // Here result.Success only reports whether the request was issued. The parsed
                // outcome arrives later through Completed.
                Form1.CloseWaitForm();
                if (!result.Success)
                {
                    XtraMessageBox.Show(result.Message);
                    return;
                }
            }
            catch (Exception exc)
            {
                Utilities.Exc(exc);
            }
        }

        /// <summary>
        /// Replaced on every download. d_DownloadCompleted reports to whichever instance is
        /// current.
        /// </summary>
        public  static RemoteSeletionResult RSelection = null;
        public static RemoteSeletionResult DownloadRemoteSelection(RemoteSelections rs)
        {
            try
            {
                // Success starts false, so the catch branch returns a failed result with its
                // message set.
                RSelection = new RemoteSeletionResult();
                var d = new Downloader(frmLogin.webProxy, true);
                d.CustomUrl = rs.SelectionsUrl;
                d.GetDataAsync("");
                d.DownloadCompleted += new DownloadStringCompletedEventHandler(d_DownloadCompleted);
            }
            catch (Exception exc)
            {
                Utilities.Exc(exc);
                RSelection.Message = "There was a problem while downloading the remote selections.";
                return RSelection;
            }
            // Success is set once the async request has been issued. FireComplete later clears it
            // for DownloadError and TokensMismatch.
            RSelection.Success = true;
            return RSelection;
        }

        public class RemoteSelectionsEventArgs : EventArgs
        {
            public string Url { get; set; }
        }

        /// <summary>
        /// Returns true when every row has as many fields as the first, and also for an empty list.
        /// For example, rows of 3, 3 and 4 fields give false.
        /// </summary>
        public static bool TokensMatch(List<string[]> d)
        {
            if (d.Count > 0)
            {
                if (d.Find(p => p.Length != d[0].Length) != null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// types and tokens are paired by index. Types beyond the end of tokens are skipped.
        /// If every column is Unknown, no market lookup is done and the row stays unmatched.
        /// </summary>
        public static SelectionDetails ParseLine(TokensType[] types, string[] tokens,bool usecurrentTZ)
        {
            SelectionDetails s = new SelectionDetails();
            for (int i = 0; i < types.Length && i < tokens.Length; i++)
            {
                    ParseToken(types[i], tokens[i], s,usecurrentTZ);
            }
            if(!types.All(p=>p==TokensType.Unknown))
                FindSelectionIfAvailable(s);
            return s;
        }
        /// <summary>
        /// Returns each non-greedy parenthesised group, including its brackets. For example, "ascot
        /// (place) (2)" gives "(place)" and "(2)".
        /// </summary>
        static List<string> GetExtraNameInParentheses(string s)
        {
            string hgPattern = "\\((.*?)\\)";
            Regex rx = new Regex(hgPattern);
            MatchCollection matches = Regex.Matches(s, hgPattern, RegexOptions.IgnoreCase);
            IEnumerator matchEnum = matches.GetEnumerator();
            List<string> Result = new List<string>();
            while (matchEnum.MoveNext())
            {
                Match match = (Match)matchEnum.Current;
                Result.Add(match.Value);
            }
            return Result;

        }

        /// <summary>
        /// Strips all whitespace, not only the ends, so "Red Rum" and "RedRum" compare equal after
        /// this.
        /// </summary>
        public static string RemoveWhiteSpace(string s)
        {
            return Regex.Replace(s, @"\s+", "");
        }

        static bool FindSelectionIfAvailable(SelectionDetails s)
        {
            // Only markets with status NONTURNINGINPLAY or TURNINGINPLAY are kept as matches.
            Predicate<BFMarket> pred = new Predicate<BFMarket>(p => p.MarketStatus == Form1.MarketStatus.NONTURNINGINPLAY || p.MarketStatus == Form1.MarketStatus.TURNINGINPLAY);
            // For a fresh SelectionDetails, as ParseLine passes, FindSelection in this mode
            // returns true whether or not anything matched. So the status filtering and due-time
            // check below still run.
            if (FindSelection(s, false))
            {
                if(s.Selection!=null)
                s.Selection = s.Selection.FindAll(p =>
                {
                    BFMarket m = s.Market.Find(k => k.MarketId == p.MarketID);
                    if (m == null) return false;
                    return pred(m);
                });
                if (s.Market != null)
                    s.Market = s.Market.FindAll(pred);
                if ((s.Selection == null || s.Selection.Count == 0) && (s.Market == null || s.Market.Count == 0))
                {
                    // Only the time of day is compared; dates are ignored. For example, a row at
                    // 14:00 checked at 14:30 gives -30 minutes, so the row is marked AfterDueTime.
                    if ((s.DateTime.TimeOfDay - Form1.Now().TimeOfDay).TotalMinutes<0)
                        s.Selection = new List<Selections>() { new AfterDueTime() };
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Marker placed alone in Selection to show a row whose start time has passed with no open
        /// market or selection left.
        /// </summary>
        public class AfterDueTime : Selections
        {
            public AfterDueTime():base(0,0)
            {

            }
        }

        /// <summary>
        /// Set once FindTokensType has loaded selections for all markets, so that bulk load happens
        /// at most once.
        /// </summary>
        public static bool selectionsadded = false;
        /// <summary>
        /// With findtokentype true, only reports whether any market matched the row's id, time or
        /// name. Otherwise it loads missing runners and fills s.Market and s.Selection with the
        /// markets and selections that match.
        /// </summary>
        static bool FindSelection(SelectionDetails s, bool findtokentype)
        {
            // A known positive market id overrides the time and name filters.
            if (s.MarketId > 0 && Form1.BFMarkets.ContainsKey(s.MarketId))
            {
                s.Market = new List<BFMarket>() { Form1.BFMarkets[s.MarketId] };
            }
            else
            {
                IEnumerable<BFMarket> marketsdata = Form1.BFMarkets.Select(p => p.Value);
                // Start time must equal LocalStartDate exactly when one was parsed.
                if (s.DateTime != DateTime.MinValue)
                    marketsdata = marketsdata.Where(p => p.LocalStartDate == s.DateTime);
                if (!string.IsNullOrEmpty(s.EventName))
                {
                    Func<BFMarket, bool> m = bf =>
                        {
                            // The market name is lowercased and stripped of whitespace, then of
                            // bracketed text. It must contain the event name after the same
                            // normalising, so "Ascot" matches "ascot(place)" only through the
                            // place rule below.
                            bool found = Regex.Replace(RemoveWhiteSpace(bf.MarketName.ToLower()).Trim(), @" ?\(.*?\)", string.Empty).Contains(RemoveWhiteSpace(s.EventName.ToLower()));
                            if (found == false) return false;
                            List<string> ExtraInParentheses = GetExtraNameInParentheses(bf.MarketName.ToLower());
                            if (ExtraInParentheses.Count > 0)
                            {
                                // A market tagged with "place" in brackets is kept only when the
                                // event name or one of its bracketed extras also mentions place.
                                if (ExtraInParentheses.Find(p => p.Contains("place")) != null && !s.EventName.ToLower().Contains("place") && (s.RunnerNameExtra == null || s.RunnerNameExtra.Find(x => x.Contains("place")) == null))
                                {
                                    return false;
                                }
                                if (ExtraInParentheses.Find(p => p == "f/c") != null && !s.EventName.ToLower().Contains("f/c") && (s.RunnerNameExtra == null || s.RunnerNameExtra.Find(x => x.Contains("f/c")) == null))
                                {
                                    return false;
                                }
                            }
                            return found;

                        };

                    marketsdata = marketsdata.Where(m);
                }
                // s.Market is left as it was (null for a fresh row) when no market passes the
                // filters.
                if (marketsdata.Count() > 0)
                {
                    s.Market = marketsdata.ToList();
                }
            }
            // Selection ids take priority over runner names. Names match when the market's runner
            // name contains one of them, ignoring case and whitespace. With neither, pred stays
            // null and every market is dropped at the filter below.
            Predicate<Selections> pred = null;
            if (s.SelectionId.Count > 0)
                pred = k => s.SelectionId.Contains(k.selectionId);
            else if (s.RunnerName.Any(k => k.Trim() != ""))
                pred = k =>
                {
                    var mname = RemoveWhiteSpace(k.selectionName.ToLower());
                    return s.RunnerName.Any(z => mname.Contains(RemoveWhiteSpace(z.ToLower())));
                };

            if (s.Market != null)
            {
                int c = s.Market.Count(p => p.Selections == null);
                if (findtokentype)
                {
                    return s.Market.Count > 0;
                }
                else
                {
                    if (c > 0)
                    {
                        // Selections are built only for markets lacking them that have runner data
                        // in Form1.AllRunners.
                        s.Market.FindAll(p => p.Selections == null && Form1.AllRunners.ContainsKey(p.MarketId)).ForEach(k => k.AddSelections());
                    }
                }

                // Keeps only markets with at least one selection passing pred, so a market
                // reaching the collection step always contributes at least one selection.
                s.Market = s.Market.Where(p => pred != null && p.Selections != null && p.Selections.Find(pred) != null).ToList();
                if (s.Market.Count > 0)
                {
                    s.Selection = new List<Selections>();

                    s.Market.ForEach(p =>
                        {
                            if (p.Selections != null)
                            {
                                var List = p.Selections.FindAll(pred);
                                if (List != null)
                                    s.Selection.AddRange(List);
                            }
                        });
                    if (s.Selection.Count > 0)
                    {
                        return true;
                    }
                }

            }
            // In match mode, s.Selection is assigned only when non-empty, so reaching here with it
            // still null ends in true.
            if (findtokentype) return false;
            if (s.Selection != null) return false;
            return true;
        }

        /// <summary>
        /// Guesses what a single field holds, trying in turn a date, then an integer (market id,
        /// then selection id), then a runner name, then a market name. Integers never become names.
        /// </summary>
        public static TokensType FindTokensType(string p)
        {
            int integer;
            // Fields are not unquoted by CsvParser, so surrounding quotes are trimmed here.
            p = p.Trim(new[] { ' ', '"' });
            if (p == "") return TokensType.Unknown;
            integer = 0;
            {

                DateTime dt;
                SelectionDetails s = new SelectionDetails();
                if (DateTime.TryParse(p, Form1.culture_GB, System.Globalization.DateTimeStyles.None, out dt))
                    return TokensType.StartTime;
                else
                    if (int.TryParse(p, out integer))
                    {
                        if (Form1.BFMarkets.ContainsKey(integer))
                            return TokensType.MarketId;
                        else if (Form1.BFMarkets.Any(k => k.Value.Selections != null &&
                            k.Value.Selections.Any(l => l.selectionId == integer)))
                            return TokensType.SelectionId;
                        return TokensType.Unknown;
                    }



                // For example, "Red Rum (IRE)" becomes "redrum" before the runner-name search.
                string mytoken = Regex.Replace(p.Trim(), @" ?\(.*?\)", string.Empty); //remove stuff found in brackets including the brackets itself.
                mytoken = RemoveWhiteSpace(mytoken.ToLower());

                if ((Form1.BFMarkets.ToList()).Find(k => k.Value.Selections != null && k.Value.Selections.Find(pp => RemoveWhiteSpace(pp.selectionName.ToLower()).Contains(RemoveWhiteSpace(mytoken.ToLower()))) != null).Value != null)
                    return TokensType.SelectionName;
                else
                {
                    s.EventName = mytoken;
                    // A throwaway SelectionDetails with only EventName set checks whether the text
                    // names a market, without loading runners.
                    if (FindSelection(s, true))
                        return TokensType.MarketName;
                    mytoken = RemoveWhiteSpace(mytoken.ToLower());
                    // Runner names may be missing until AddSelections runs, so the name search is
                    // retried after one bulk load.
                    if (!selectionsadded)
                    {
                        Form1.BFMarkets.ToList().FindAll(pp => pp.Value.Selections == null && Form1.AllRunners.ContainsKey(pp.Value.MarketId)).ForEach(k => k.Value.AddSelections());
                        selectionsadded = true;
                    }

                    if ((Form1.BFMarkets.ToList()).Find(k => k.Value.Selections != null && k.Value.Selections.Find(pp => RemoveWhiteSpace(pp.selectionName.ToLower()).Contains(RemoveWhiteSpace(mytoken.ToLower()))) != null).Value != null)
                        return TokensType.SelectionName;


                    return TokensType.Unknown;
                }

            }
        }

        /// <summary>
        /// Writes one field into s according to its column type. Unparsable numbers or dates are
        /// left unset, and Unknown or other types are ignored.
        /// </summary>
        private static void ParseToken(TokensType t, string p, SelectionDetails s,bool usecurrentTZ)
        {
            p = p.Trim(new[] { '"' });
            switch (t)
            {
                case TokensType.MarketId:
                    int integer = 0;
                    if (int.TryParse(p.Trim(), out integer))
                        s.MarketId = integer;
                    break;
                case TokensType.SelectionId:
                    int integer2 = 0;
                    if (int.TryParse(p.Trim(), out integer2))
                        s.SelectionId.Add(integer2);
                    break;
                case TokensType.StartTime:
                    DateTime dt;
                    if (DateTime.TryParse(p.Trim(), Form1.culture_GB, System.Globalization.DateTimeStyles.None, out dt))
                    {
                        s.DateTime = dt;
                        // When Utilities.IsDSTInUK() reports true, one hour is taken off the
                        // parsed time before it is compared with LocalStartDate.
                        if (Utilities.IsDSTInUK())
                            s.DateTime = s.DateTime.AddHours(-1);
                    }
                    break;
                case TokensType.MarketName:
                    // For example, "Ascot (Place)" gives EventName "Ascot" and RunnerNameExtra
                    // ["(place)"], keeping the brackets for the place rule in FindSelection.
                    string mytoken = Regex.Replace(p.Trim(), @" ?\(.*?\)", string.Empty); //remove stuff found in brackets including the brackets itself.
                    s.EventName = mytoken;
                    var extraInParentheses=GetExtraNameInParentheses(p.Trim());
                    
                    if (extraInParentheses.Count>0)
                    {
                        s.RunnerNameExtra = new List<string>();
                        extraInParentheses.ForEach(k=>s.RunnerNameExtra.Add(k.Trim().ToLower()));
                    }
                    break;
                case TokensType.SelectionName:
                    s.RunnerName.Add(p.Trim());
                    break;
                case TokensType.SelectionNumber:
                    s.RunnerNumber.Add(p.Trim());
                    break;
            }
        }

        /// <summary>
        /// Last successfully parsed download. It is replaced by UseData and cleared by Clear.
        /// </summary>
        public static RSData Current { get; set; }

        public enum ResultEnum { OK,DownloadError,TokensMismatch}
        /// <summary>
        /// The first line is skipped as a header. Fields are split on comma or semicolon, and the
        /// columns are always read as start time, market name and runner name in that order. Extra
        /// columns are kept in SourceRow but not parsed.
        /// </summary>
        public static ResultEnum UseData(string s)
        {
            CsvParser p = new CsvParser(s);
            p.SkipLines = 1;
            p.SetDelimiters(new string[] { ",", ";" });
            var parsed = p.Start();
            // A ragged file is rejected whole, and Current keeps its previous data.
            if (!TokensMatch(parsed))
                return ResultEnum.TokensMismatch;
            RSData data =
            new RSData {HeaderRow=( new List<TokensType> { TokensType.StartTime, TokensType.MarketName, TokensType.SelectionName}).ToArray() };
            List<SelectionDetails> sels = new List<SelectionDetails>();
            foreach (var pp in parsed)
            {
                data.Rows.Add(new RSRow() { SourceRow = pp});
            }
            data.ParseData(true);

            if (Current != null)
                Current = null;
            Current = data;
            return ResultEnum.OK;
        }


        /// <summary>
        /// Control.Invoke blocks the caller until the action has run on the form's thread.
        /// </summary>
        static void InvokeGUIThread(Action action)
        {
            Form1.GetThisForm().Invoke(action);
        }


        /// <summary>
        /// Both a transport error and an empty body report DownloadError. Otherwise the outcome of
        /// UseData is passed to FireComplete on the current RSelection.
        /// </summary>
        public static void d_DownloadCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                RSelection.FireComplete( ResultEnum.DownloadError);
            }
            else
            {
                if (!string.IsNullOrEmpty(e.Result))
                {
                    RSelection.FireComplete(UseData(e.Result));
                }
                else
                    RSelection.FireComplete(ResultEnum.DownloadError);
            }
        }

        internal static void Clear()
        {
            Current = null;
        }

        public class RemoteSeletionResult
        {
            public string Message { get; set; }
            public bool Success { get; set; }

            public event EventHandler Completed;
            /// <summary>
            /// DownloadError and TokensMismatch change Success and Message. OK leaves them as
            /// set when the download started.
            /// </summary>
            public void FireComplete(ResultEnum resultEnum)
            {

                if (resultEnum == ResultEnum.DownloadError)
                {
                    Success = false;
                    Message = "Error while downloading file";
                }
                else if (resultEnum == ResultEnum.TokensMismatch)
                {
                    Success = false;
                    Message = "The downloaded file has rows with differing numbers of fields.";
                }
                // Completed is raised for every outcome, including OK.
                if (Completed != null)
                    Completed(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// TextFieldParser over an in-memory string. Quotes are not treated specially, so they stay
        /// inside field values.
        /// </summary>
        public class CsvParser : Microsoft.VisualBasic.FileIO.TextFieldParser
        {
            public int SkipLines { get; set; }
            string s;
            List<string[]> data;
            public CsvParser(string s)
                : base(new StringReader(s))
            {
                this.s = s;
                TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                SetDelimiters(new string[] { ";" });
                TrimWhiteSpace = true;
                HasFieldsEnclosedInQuotes = false;
            }

            public List<string[]> Start()
            {
                data = new List<string[]>();
                while (!EndOfData)
                {

                    // LineNumber is the 1-based number of the next line, or -1 at the end. Lines
                    // up to SkipLines are read and dropped, so SkipLines = 1 drops the header
                    // line.
                    if (LineNumber > -1 && LineNumber <= SkipLines)
                        ReadLine();

                    else
                        try
                        {
                            data.Add(ReadFields());
                        }
                        catch (Exception)
                        {
                            // A line that ReadFields cannot parse is skipped, and reading goes on
                            // with the next one.
                            continue;
                        }
                }
                return data;
            }
        }
    }


    /// <summary>
    /// Pairs a raw CSV row with its parsed match and an optional selection chosen by the user.
    /// </summary>
    public class RSRow
    {
        public string[] SourceRow { get; set; }
        public SelectionDetails ResultRow { get; set; }
        Selections userSelection = null;
        public Selections UserSelection
        {
            // An unambiguous match, exactly one selection, wins over any value set by the user.
            // That single item may be the AfterDueTime marker.
            get {
                if (ResultRow != null && ResultRow.Selection!=null && ResultRow.Selection.Count==1)
                    return ResultRow.Selection[0];
                return userSelection;
            }
            set {
                userSelection = value;
            }
        }
    }

    public class RSData
    {

        /// <summary>
        /// Yields one dictionary per row, keyed by header type name plus "Matches" = -1. Each row
        /// needs at least HeaderRow.Length fields, or indexing SourceRow fails.
        /// </summary>
        public IEnumerable<IDictionary> GenerateData()
        {
            for (int i = 0; i < Rows.Count; i++)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                for (int h = 0; h < HeaderRow.Length; h++)
                {
                    string header = HeaderRow[h].ToString();
                    int ind = 1;
                    // Repeated header types get a numeric suffix. For example, three SelectionName
                    // columns give "SelectionName", "SelectionName1" and "SelectionName2".
                    while (dict.ContainsKey(header))
                    {
                        string t = HeaderRow[h].ToString();
                        header = t+ind;
                        ind++;
                    }
                    dict[header] = Rows[i].SourceRow[h];
                }
                dict["Matches"] = -1;
                yield return dict;
            }
        }

        public TokensType[] HeaderRow { get; set; }
        public List<RSRow> Rows { get; set; }

        public RSData()
        {
            this.Rows = new List<RSRow>();
        }

        internal void ParseData(bool usecurrentTZ)
        {
            foreach (var r in Rows)
            {
                // An empty header is replaced by Unknown columns sized to the first row. ParseLine
                // then skips the market lookup for every row.
                if (HeaderRow.Length == 0)
                {
                    List<TokensType> temp = new List<TokensType>();
                    r.SourceRow.ToList().ForEach(p => temp.Add(TokensType.Unknown));
                    HeaderRow = temp.ToArray();
                }
                r.ResultRow = RemoteSelectionsCommon.ParseLine(HeaderRow, r.SourceRow,usecurrentTZ);
            }
        }
    }

    /// <summary>
    /// Parsed values of one row plus the markets and selections matched to them.
    /// </summary>
    public class SelectionDetails
    {
        /// <summary>
        /// Candidate markets. Null when nothing matched by id, time or name.
        /// </summary>
        public List<BFMarket> Market { get; set; }
        /// <summary>
        /// Matched selections, or the single AfterDueTime marker.
        /// </summary>
        public List<Selections> Selection { get; set; }
        public SelectionDetails()
        {
            // These lists are created up front so ParseToken can add to them without null checks.
            // RunnerNameExtra, Market and Selection stay null until assigned.
            SelectionId = new List<int>();
            RunnerName = new List<string>();
            RunnerNumber = new List<string>();
        }

        public List<SelectionInMarket> SelectionInMarket
        {
            get {
                List<SelectionInMarket> r = new List<SelectionInMarket>();
                if(Selection!=null)
                Selection.ForEach(p =>
                    {
                        // Selections whose market id is not in Form1.BFMarkets are left out of the
                        // result.
                        if (Form1.BFMarkets.ContainsKey(p.MarketID))
                        {
                            BFMarket b = Form1.BFMarkets[p.MarketID];
                            r.Add(new SelectionInMarket() { MarketId = p.MarketID,
                                MarketName = b.MarketName,
                                SelectionId=p.selectionId,
                                StartTime=b.LocalStartDate,
                            Name=p.selectionName});
                        }
                    
                    
                    });
                return r;

            }   
        }
        public bool Found { get; set; }
        public DateTime DateTime { get; set; }
        public string EventName { get; set; }
        public string Country { get; set; }
        public int MarketId { get; set; }
        public List<int> SelectionId { get; set; }
        public List<string> RunnerName { get; set; }
        public List<string> RunnerNumber { get; set; }
        public List<string>RunnerNameExtra { get; set; }
    }

}
