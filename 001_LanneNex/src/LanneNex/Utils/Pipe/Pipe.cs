/*
 * Links copies of the program over a single named pipe, whose name depends on the EXCHANGE
 * setting, with one copy acting as server and the others as clients. CheckStatus decides the role
 * from whichever of pipeServer or pipeClient is live and starts a server when neither is, so
 * SendMessage can start the server as a side effect. Messages are text fields split on ":::", with
 * the action in field 1 and the payload in field 2. Clients send R requests for results; the
 * server answers at once from its cached result tables or records the requester in
 * ResultsManager.ClientRequests. RES, RESBF and RELOAD messages received by a client are turned
 * into calls on Form.
 */
using System;
using System.IO.Pipes;
using System.Xml;
using System.Linq;
using System.Collections.Generic;
using System.Timers;
using System.Threading;

using CSharpAPI5;
using CSharpAPI5.Utils;

namespace LanneNex.Utils.Pipe
{
    partial class Pipe
    {
        // Define the identifier of the Pipe.
        private static string PIPENAME = Settings1.Default.EXCHANGE == "BETFAIR" ? "\\\\.\\pipe\\BBP_Pipe" : "\\\\.\\pipe\\BBP_BQ_Pipe";

        /// <summary>
        /// At most one of these is kept: StartServer drops the client reference and StartClient
        /// drops the server reference.
        /// </summary>
        private static PipeServer.Server pipeServer;
        private static PipeClient.Client pipeClient;

        /// <summary>
        /// Form that pipeClient_MessageReceived hands pushed results to.
        /// </summary>
        public static CSharpAPI5.Form1 Form { get; set; }

        /// <summary>
        /// Role flags, rewritten on every CheckStatus call that Disabled does not cut short.
        /// </summary>
        public static bool IamServer = false;
        public static bool IamClient = false;

        /// <summary>
        /// When set, CheckStatus returns false before touching the role flags, so SendMessage sends
        /// nothing and StartServer starts no timer.
        /// </summary>
        public static bool Disabled = false;

        /// <summary>
        /// Function for starting the server pipe
        /// </summary>
        public static bool StartServer()
        {
            // An already running server makes this call return false without doing anything.
            if (pipeServer != null && pipeServer.Running)
                return false;

            if (pipeClient != null)
                pipeClient = null;

            pipeServer = new PipeServer.Server();

            pipeServer.MessageReceived += new PipeServer.Server.MessageReceivedHandler(pipeServer_MessageReceived);
            if (!pipeServer.Running)
            {
                pipeServer.PipeName = PIPENAME;
                pipeServer.Start();
            }

            // CheckStatus calls StartServer when nothing is live, but because of the short-circuit
            // it is reached only once the server runs, and it then takes the server branch.
            // timer_Elapsed then fires every 10 seconds on a thread-pool thread.
            if (pipeServer.Running && CheckStatus())
            {
                System.Timers.Timer timer = new System.Timers.Timer();
                timer.Interval = 10000;
                timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                timer.Start();

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// function for starting the client pipe
        /// </summary>
        public static bool StartClient()
        {
            if(pipeServer != null)
                pipeServer = null;

            // A live connection is probed with a P message; if the send succeeds the existing
            // client is kept and false is returned, and if it throws, a new client replaces it.
            if(pipeClient != null && pipeClient.Connected)
            {
                try
                {
                    pipeClient.SendMessage("P:::");
                    return false;
                }
                catch(Exception)
                {
                }
            }

            pipeClient = new PipeClient.Client();

            pipeClient.MessageReceived += new PipeClient.Client.MessageReceivedHandler(pipeClient_MessageReceived);
            if (!pipeClient.Connected)
            {
                pipeClient.PipeName = PIPENAME;
                pipeClient.Connect();
            }

            // If the connect failed, pipeServer is null and the client is not connected, so
            // CheckStatus reaches its last branch and this copy tries to become the server
            // instead.
            return CheckStatus();
        }

        #region push result
        /// <summary>
        /// Summary:
        /// "RES:::" + -> action string (maybe "R")
        ///        results -> the resulsts serialized on the server side to string, just push it to the clients
        ///    if results doesn't exist ""
        /// </summary>
        private static void pipeClient_MessageReceived(string message)
        {
            try
            {
                // Field 1 is the action and field 2 the payload. A RESBF or RES message with fewer
                // than three fields throws here and is logged by the outer catch, while a ping
                // such as "P:::" splits into two fields and matches no action.
                string[] parameters = message.Split(new string[] { ":::" }, StringSplitOptions.None);
                if (parameters[1] == "RELOAD")
                {
                    Form1.performanceProcessId = null;
                }
                else if (parameters[1] == "RESBF" && !string.IsNullOrEmpty(parameters[2]))
                {
                    // RESBF payloads are dropped unless SOURCE0_RESULTS is enabled in the bet
                    // options.
                    if (Form1.InO.BetOpt.SOURCE0_RESULTS)
                    {
                        List<Result> res = Utilities.DeserilizeList<Result>(parameters[2]);
                        Form.GetResultsTask_OnGetResults(res.ToArray(), false, false, false);
                    }
                }
                else if (parameters[1] == "RES" && !string.IsNullOrEmpty(parameters[2]))
                {
                    // The payload can hold several result elements side by side; the wrapper gives
                    // them one root, so "<a/><b/>" becomes two child nodes of wrapper.
                    string xmlwrapper = "<?xml version=\"1.0\" encoding=\"utf-16\"?><wrapper>" +
                                        parameters[2] +
                                        "</wrapper>";
                    // method for deseilizing and push results
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, DTDs or external entities named in the payload are not
                        // fetched.
                        doc.XmlResolver = null;
                        doc.LoadXml(xmlwrapper);
                        // Two child nodes means the XML declaration plus the wrapper element.
                        if (doc.ChildNodes.Count == 2 && doc.ChildNodes[1].ChildNodes != null)
                        {
                            foreach (XmlNode node in doc.ChildNodes[1].ChildNodes)
                            {
                                CSharpAPI5.Utils.Result res = CSharpAPI5.Utils.Result.FromString(node.OuterXml);
                                // Results from sources other than NONBF_UK, NONBF_AUS and BF_AUS
                                // are skipped.
                                if (res.Source == Source.NONBF_UK || res.Source == Source.NONBF_AUS)
                                {
                                    Form.GetResultsTask_OnGetResults_NonBF(res.MarketId.ToString(), res);
                                }
                                else if(res.Source == Source.BF_AUS)
                                {
                                    Form.GetResultsTask_OnGetResults_NonBF_AUS(res.MarketId.ToString(), res);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The XML that failed is written to a debug file named by the current week
                        // number, then the exception is reported.
                        Utilities.write("\nXML:" + xmlwrapper, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                        Utilities.Exc(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.write("\nMessage:" + message, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                Utilities.write(ex.Message, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
            }
        }
        #endregion

        #region request result
        /// <summary>
        /// Check the request for results
        /// </summary>
        private static void pipeServer_MessageReceived(PipeServer.Server.Client client, string message)
        {
            try
            {
                string[] parameters = message.Split(new string[] { ":::" }, StringSplitOptions.None);
                // Only R requests with a payload are handled; the server ignores every other
                // action.
                if (parameters[1] == "R" && !string.IsNullOrEmpty(parameters[2]))
                {
                    string xmlwrapper = "<?xml version=\"1.0\" encoding=\"utf-16\"?><wrapper>" +
                                        parameters[2] +
                                        "</wrapper>";

                    // method for reading and optimize results before asign it to Requests
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(xmlwrapper);
                        if (doc.ChildNodes.Count == 2 && doc.ChildNodes[1].ChildNodes != null)
                        {
                            foreach (XmlNode node in doc.ChildNodes[1].ChildNodes)
                            {
                                CSharpAPI5.RequestResult res = CSharpAPI5.RequestResult.FromString(node.OuterXml);
                                // A cached result with the same Source is sent straight back as
                                // RES through SendMessage; the UK table is checked before the AUS
                                // one.
                                if (Form1.NonBF_UKResults.ContainsKey(res.MarketId)
                                    && Form1.NonBF_UKResults[res.MarketId].Source == res.Source)
                                {
                                    SendMessage("RES:::" + Form1.NonBF_UKResults[res.MarketId].ToString());
                                }
                                else if (Form1.NonBF_AUSResults.ContainsKey(res.MarketId) 
                                    && Form1.NonBF_AUSResults[res.MarketId].Source == res.Source)
                                {
                                    SendMessage("RES:::" + Form1.NonBF_AUSResults[res.MarketId].ToString());
                                }
                                else
                                {
                                    // Otherwise the request is queued: an equivalent earlier
                                    // request is reused and its ServerResult cleared, or the new
                                    // request becomes the key with an empty list of requesters.
                                    IClientRequests req = ResultsManager.IsAllreadyRequested(res);
                                    if (req == null)
                                    {
                                        ResultsManager.ClientRequests.Add(res, new List<string>());
                                        req = res;
                                    }
                                    else
                                        ((CSharpAPI5.RequestResult)req).ServerResult = null;
                                    // Field 0 names the requester, and it is added only once per
                                    // request, however often it asks.
                                    if (!ResultsManager.ClientRequests[req].Contains(parameters[0]))
                                    {
                                        ResultsManager.ClientRequests[req].Add(parameters[0]);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.write("\nXML:" + xmlwrapper, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                        Utilities.Exc(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.write("\nMessage:" + message, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                Utilities.write(ex.Message, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
            }
        }
        #endregion

        /// <summary>
        /// Function for sending a message to the Server/Client
        /// </summary>
        private static void pipeClient_SendMessage(string message)
        {
            pipeClient.SendMessage(message);
        }
        /// <summary>
        /// Function for sending a message to the Client/Server
        /// </summary>
        private static void pipeServer_SendMessage(string message)
        {
            pipeServer.SendMessage(message);
        }

        /// <summary>
        /// Decides the role from the live objects: a running server wins over a connected client,
        /// and with neither it calls StartServer, which calls back here after starting.
        /// </summary>
        private static bool CheckStatus()
        {
            if (Disabled)
                return false;
            IamClient = false;
            IamServer = false;
            if (pipeServer != null && pipeServer.Running)
            {
                IamServer = true;
                return true;
            }
            else if (pipeClient != null && pipeClient.Connected)
            {
                try
                {
                    IamClient = true;
                    return true;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                return StartServer();
            }
            Form1.performanceProcessId = null;
            return false;
        }

        /// <summary>
        /// The client is preferred when both references exist; returns false when Disabled is set
        /// or no role could be established.
        /// </summary>
        public static bool SendMessage(string message)
        {
            if (CheckStatus())
            {
                if (pipeClient != null)
                    pipeClient.SendMessage(message);
                else if (pipeServer != null)
                    pipeServer.SendMessage(message);
                return true;
            }
            else
                return false;
        }
    }
}
