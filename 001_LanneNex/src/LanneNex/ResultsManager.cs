/*
 * Tracks result requests that clients have queued and, on the server process only, fetches their
 * results one at a time. A WinForms timer set up by CreateManager starts one source-specific task
 * per tick for a request whose ServerResult is still null. ServeRequest and PostBFResults fill
 * ServerResult, which takes requests out of that rotation and sends results out through the pipe.
 * CheckUrl separately records each URL's last seen size, to tell whether a source page has
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CSharpAPI5;

using System.Net;
using LanneNex.Utils.Pipe;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

using CSharpAPI5.Utils;
using System.Drawing.Imaging;
using System.Threading;
using CommonGenius.Collections;


namespace LanneNex
{
    public static   class ResultsManager
    {
        /// <summary>
        /// Last seen Content-Length and date for one URL, kept in URLContents for CheckUrl.
        /// </summary>
        public   class ContentStatus
        {
            public DateTime DateTime { get; set; }
            public long size { get; set; }
        }
        public static Dictionary<string,ContentStatus> URLContents=  new Dictionary<string, ContentStatus>();
        

        public static Dictionary<int,List<Result>> Results = new Dictionary<int, List<Result>>();
        /// <summary>
        /// Keys are always cast to RequestResult. Each value lists the clients waiting on that
        /// request, and PostResults sends only when the list is non-empty.
        /// </summary>
        public static OrderedDictionary<IClientRequests, List<string>> ClientRequests = new OrderedDictionary<IClientRequests, List<string>>();

        static Form1 TheForm = null;

     
        

        /// <summary>
        /// Built once when the type is initialised, so it keeps the week number of that moment; the
        /// methods below build their own file name on each call.
        /// </summary>
        public static string debugweek = "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt";



        /// <summary>
        /// Linear scan in insertion order for the first request with the same MarketId and Source.
        /// Returns null when there is none, or when a key is not a RequestResult, since the
        /// resulting null dereference is caught.
        /// </summary>
        public static IClientRequests IsAllreadyRequested(RequestResult r)
        {
            try
            {
                IClientRequests res = null;
                foreach (var x in ClientRequests)
                {
                    if ((x.Key as RequestResult).MarketId == r.MarketId && (x.Key as RequestResult).Source == r.Source)
                    {
                        res = x.Key;
                        break;
                    }
                }
                return res;
            }
            catch (Exception e) { Utilities.Exc(e); }
            return null;
        }

        public static void StartDownloading(int source)
        {
            
            if (TheForm == null) return;

            if(Form1.DEBUG)  Utilities.write("\nDownloading source " + source, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt",false);
           

        }


        static void iconanim_FrameChange(object sender, FrameDimension fd, int framindex)
        {
            // SelectActiveFrame switches the PictureBox image to frame framindex of dimension fd,
            // which advances the animation shown.
            var ic = (((sender as CSharpAPI5.Utils.ImageAnimator).Control as PictureBox).Image as System.Drawing.Image).SelectActiveFrame(fd, framindex);
        }

        public static void StopDownloading(int source)
        {
            if (TheForm == null)
            {
            }
        }


        /// <summary>
        /// Sends a HEAD request and returns true when the content may have changed. With
        /// Content-Length, the size is compared to the stored one: 1200 on first sight returns
        /// true, then 1200 returns false, then 1350 returns true. An unparsable length reads as 0,
        /// which equals a new entry's size, so it returns false.
        /// </summary>
        public static bool CheckUrl(string url)
        {
            try
            {
                var h = Utilities.GetHeadContent(url);
                var ret = h[HttpResponseHeader.ContentLength];
                object lastModified = null;
                if (ret != null)
                {
                    var ret1 = 0;
                    int.TryParse(ret.ToString(), out ret1);
                    if (!URLContents.ContainsKey(url)) URLContents.Add(url, new ContentStatus());

                    if (URLContents[url].size == ret1)
                    {
                        return false;
                    }
                    else
                    {
                        URLContents[url].size = ret1;
                        return true;
                    }
                }
                else
                {
                    // lastModified stays null here, so a response without Content-Length always
                    // returns true.
                    if (lastModified != null)
                    {
                        DateTime d1 = DateTime.MinValue;
                        DateTime.TryParse(lastModified.ToString(), out d1);
                        if (d1!=DateTime.MinValue && !URLContents.ContainsKey(url)) URLContents.Add(url, new ContentStatus());
                        if (d1 != DateTime.MinValue && URLContents[url].DateTime == d1)
                        {
                            return false;
                        }
                        else
                            if(d1 == DateTime.MinValue  ) return true;
                        URLContents[url].DateTime = d1;
                        return true;
                    }
                    else
                        return true;
                }

            }
            catch (Exception e)
            { Utilities.write("\n"+url, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false); return true; }
        }

        /// <summary>
        /// Must run on the UI thread: a Forms timer raises Tick through that thread's message loop
        /// every 5 seconds.
        /// </summary>
        public static void CreateManager(Form1 form)
        {
            TheForm = form;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 5000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        /// <summary>
        /// Round-robin cursor into the list of pending requests, kept between ticks.
        /// </summary>
        static int requestindex = 0;

        static void timer_Tick(object sender, EventArgs e)
        {
            try
            {
               // Only the pipe server fetches results; clients just queue requests.
               if (!LanneNex.Utils.Pipe.Pipe.IamServer) return;

                var l =  ClientRequests.Where(p => (p.Key as RequestResult).ServerResult == null).ToList();

                if (l.Count == 0) return;
          
                // Wraps the cursor when the pending list has shrunk or it ran past the end. With 3
                // pending and requestindex 3, it restarts at 0, so each of n pending requests is
                // tried about every n×5 seconds.
                if (l.Count>0 && !(l.Count>requestindex)) requestindex = 0;
                var rr = l.ElementAt(requestindex).Key as RequestResult;

                if (rr.Source == 1)
                {
                    MethodInvoker download = new MethodInvoker(() =>
                    {
                        try
                        {
                            IApiTask task = new GetResultsTask_SportingLife(rr.EventType, rr.RaceTime, rr.MarketName, rr.MarketId.ToString());
                            task.PerformTask();
                        }
                        catch (Exception ex1) { Utilities.Exc(ex1); }
                    });
                    // BeginInvoke queues the download on the form's thread to run after this tick
                    // returns; without a form it runs inline.
                    if (TheForm == null) download.Invoke();
                    else TheForm.BeginInvoke(download);
                }
                else if (rr.Source == 2)
                {
                    MethodInvoker download = new MethodInvoker(() =>
                    {
                        try
                        {
                            IApiTask task = new GetResultsTask_TheDogs(rr.EventType, rr.RaceTime, rr.MarketName, rr.MarketId.ToString());
                            task.PerformTask();
                        }
                        catch (Exception ex1) { Utilities.Exc(ex1); }
                    });
                    if (TheForm == null) download.Invoke();
                    else TheForm.BeginInvoke(download);
                }
                else if (!Form1.UseAPIWinners && rr.Source == 3)
                {
                    MethodInvoker download = new MethodInvoker(() =>
                    {
                        try
                        {
                            var task = new GetResultsTask_Tab(rr.EventType, rr.MarketName, rr.MarketId.ToString(), rr.RaceTime);
                            task.PerformTask();
                        }
                        catch (Exception ex1) { Utilities.Exc(ex1); }
                    });
                    if (TheForm == null) download.Invoke();
                    else TheForm.BeginInvoke(download);
                }

                requestindex++;
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }



        // A web request of a result source, noted in the day's request log (allmarkets: a feed of
        // source 0 that serves every market, so no market id).
        public static void ReportRequest(int source, string marketid, bool allmarkets)
        {
            LoginTask.LogRequest("Results source " + source + (allmarkets ? "" : " market " + marketid));
        }

        // On the server: a result found for a queued request becomes its ServerResult (so the timer
        // no longer serves it) and goes to the clients that asked for it.
        public static void ServeRequest(Result result)
        {
            var rr = ClientRequests.Keys.Cast<RequestResult>().FirstOrDefault(p => p.MarketId == result.MarketId && p.Source == result.Source);
            if (rr == null) return;
            rr.ServerResult = result;
            PostResults(rr);
        }

        internal static void PostBFResults(List<CSharpAPI5.Utils.Result> rr)
        {
            try
            {
                // Source-0 requests get ServerResult = true, a bool, which removes them from the
                // timer's rotation without making them eligible for PostResults.
                ClientRequests.Keys.Where(p => (p as RequestResult).Source == 0).ToList().ForEach(p => (p as RequestResult).ServerResult = true);            

                // One message carries the whole serialised list after a "RESBF:::" prefix.
                LanneNex.Utils.Pipe.Pipe.SendMessage("RESBF:::" +CSharpAPI5.Utils.Utilities.SerilizeList<CSharpAPI5.Utils.Result>(rr));
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }


        /// <summary>
        /// Sends "RES:::" plus the result text only when the request is queued, holds a Result, and
        /// has at least one waiting client. Otherwise, including a request that is missing or has
        /// no Result yet, it shows an error box.
        /// </summary>
        internal static void PostResults(RequestResult rr)
        {
            try
            {
                if (ClientRequests.ContainsKey(rr) && rr.ServerResult is CSharpAPI5.Utils.Result)
                {
                    List<string> l = null;
                    l = ClientRequests[rr];
                    if (l != null && l.Count > 0)
                    {
                        LanneNex.Utils.Pipe.Pipe.SendMessage("RES:::" + (rr.ServerResult as Result).ToString());
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("RequestResult is not found in ClientRequests", "error");
                }
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

       
           

    }
}
