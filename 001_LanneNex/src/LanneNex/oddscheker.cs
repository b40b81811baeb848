/*
 * Downloads a racing odds page, picks out rows with a regular expression and returns the ones
 * whose percentage column meets the SIGNIFICANT_DRIFT setting. Each result maps "race", "time",
 * "selection" and "AMSS" to captured text. MyPolicy is a certificate policy that accepts a
 * certificate only when no problem code is reported.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

namespace LanneNex
{
    public class MyPolicy : System.Net.ICertificatePolicy
    {
        public bool CheckValidationResult(System.Net.ServicePoint srvPoint,
                                          X509Certificate certificate,
                                          WebRequest request,
                                          int certificateProblem)
        {
            // Zero means no certificate problem was reported.
            return certificateProblem == 0;
        }
    }

    class Oddscheker
    {
        public static List<Dictionary<string, string>> Parse()
        {
            CultureInfo culture_GB = CultureInfo.GetCultureInfoByIetfLanguageTag("en-GB");
            try
            {
                WebClient client = new WebClient();
                byte[] data;
                // Any network, parse or regex failure in this block makes Parse return null
                // instead of a list.
                data = client.DownloadData(Settings1.Default.ODDSCHECKER_URL);
                string x = Encoding.ASCII.GetString(data);
                // The groups capture the race, a time containing a colon, the selection, and the
                // text of the fifth following cell.
                Regex regex = new Regex("<a href=\"horse-racing/([^/]+?)/([^/]+?:[^/]+?)/([^/]+?)\">[^<]+?</a></td><td class[^/]+?</td><td class[^<]+?</td><td class[^/]+?</td><td class[^/]+?>(.+?)</td>");
                MatchCollection match = regex.Matches(x);
                List<Dictionary<string, string>> ret = new List<Dictionary<string, string>>();
                foreach (Match mm in match)
                {
                    // The "%" is stripped and both sides are read with GB number rules. For
                    // example, "12.5%" with a setting of "10" passes.
                    if (double.Parse(mm.Groups[4].Value.Trim().Replace("%", ""), culture_GB) >= double.Parse(Settings1.Default.SIGNIFICANT_DRIFT, culture_GB))
                    {
                        Dictionary<string, string> dat = new Dictionary<string, string>();
                        dat.Add("race", mm.Groups[1].Value);
                        dat.Add("time", mm.Groups[2].Value);
                        dat.Add("selection", mm.Groups[3].Value);
                        dat.Add("AMSS", mm.Groups[4].Value);
                        ret.Add(dat);
                    }
                }

                return ret;
            }
            catch { return null; }
        }
    }
}
