using System.Collections.Generic;

namespace LanneNex
{
    /// <summary>
    /// Venue names as the exchange writes them, matched with the names the results sources use.
    /// AUS_ALL: key = the market's venue with its country ("Doomben (AUS)"), value = the venue in
    /// the Betfair AUS results feed and on tab.mobi. UK_H_Source1: key = Betfair's short UK course
    /// name where it is not the start of the course's, value = the course on sportinglife.com
    /// with the spaces taken out.
    /// </summary>
    public static class Abbreviations
    {
        public static List<KeyValuePair<string, string>> AUS_ALL = Venues(
            "Albion Park (AUS)", "Albion Park", "Angle Park (AUS)", "Angle Park", "Ballarat (AUS)", "Ballarat",
            "Bendigo (AUS)", "Bendigo", "Cannington (AUS)", "Cannington", "Canterbury (AUS)", "Canterbury",
            "Caulfield (AUS)", "Caulfield", "Dapto (AUS)", "Dapto", "Doomben (AUS)", "Doomben",
            "Eagle Farm (AUS)", "Eagle Farm", "Flemington (AUS)", "Flemington", "Geelong (AUS)", "Geelong",
            "Gold Coast (AUS)", "Gold Coast", "Gosford (AUS)", "Gosford", "Hobart (AUS)", "Hobart",
            "Ipswich (AUS)", "Ipswich", "Kembla Grange (AUS)", "Kembla Grange", "Launceston (AUS)", "Launceston",
            "Mandurah (AUS)", "Mandurah", "The Meadows (AUS)", "The Meadows", "Moonee Valley (AUS)", "Moonee Valley",
            "Morphettville (AUS)", "Morphettville", "Newcastle (AUS)", "Newcastle", "Randwick (AUS)", "Randwick",
            "Rosehill (AUS)", "Rosehill", "Sandown (AUS)", "Sandown", "Sunshine Coast (AUS)", "Sunshine Coast",
            "Townsville (AUS)", "Townsville", "Warrnambool (AUS)", "Warrnambool", "Warwick Farm (AUS)", "Warwick Farm",
            "Wentworth Park (AUS)", "Wentworth Park", "Ascot (AUS)", "Ascot", "Belmont (AUS)", "Belmont",
            "Ellerslie (NZL)", "Ellerslie", "Riccarton (NZL)", "Riccarton", "Trentham (NZL)", "Trentham",
            "Te Rapa (NZL)", "Te Rapa", "Otaki (NZL)", "Otaki");

        public static List<KeyValuePair<string, string>> UK_H_Source1 = Venues(
            "Asct", "Ascot", "Bevl", "Beverley", "Epsm", "Epsom", "Extr", "Exeter", "Fknm", "Fakenham",
            "Hexm", "Hexham", "Hntg", "Huntingdon", "Hrfd", "Hereford", "MRas", "MarketRasen",
            "NAbt", "NewtonAbbot", "Ripn", "Ripon", "Strf", "Stratford", "Sthl", "Southwell",
            "Thsk", "Thirsk", "Tntn", "Taunton", "Uttx", "Uttoxeter");

        static List<KeyValuePair<string, string>> Venues(params string[] pairs)
        {
            var l = new List<KeyValuePair<string, string>>();
            for (int i = 0; i + 1 < pairs.Length; i += 2) l.Add(new KeyValuePair<string, string>(pairs[i], pairs[i + 1]));
            return l;
        }
    }
}
