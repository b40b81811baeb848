using System.Configuration;

namespace LanneNex
{
    /// <summary>
    /// The program's settings (user scope, saved by Save()). The outside addresses default to the
    /// code's own values; a run points them at the stand-ins on this machine. More keys are in
    /// the Settings1.*.cs partial files.
    /// </summary>
    public sealed partial class Settings1 : ApplicationSettingsBase
    {
        public static Settings1 Default { get; } = (Settings1)Synchronized(new Settings1());

        string S(string key) { return (string)this[key]; }

        // Mono's provider writes a setting left at its default as empty; setting each one first keeps its value.
        public override void Save()
        {
            foreach (SettingsProperty p in Properties) this[p.Name] = this[p.Name];
            base.Save();
        }

        // BETFAIR, BETDAQ or BOTH (the login window then offers both). An application setting, which
        // Save leaves alone: the login narrows BOTH for its run only, so the common folder
        // (InstanceManager) stays the same from one start to the next.
        [ApplicationScopedSetting, DefaultSettingValue("BOTH")]
        public string EXCHANGE { get { return S("EXCHANGE"); } set { this["EXCHANGE"] = value; } }

        // The skin name; empty keeps the built-in one.
        [UserScopedSetting, DefaultSettingValue("")]
        public string THEME { get { return S("THEME"); } set { this["THEME"] = value; } }

        // "1" shows the licence panel on the login window.
        [UserScopedSetting, DefaultSettingValue("1")]
        public string ENABLE_ACTIVATION { get { return S("ENABLE_ACTIVATION"); } set { this["ENABLE_ACTIVATION"] = value; } }

        [UserScopedSetting, DefaultSettingValue("https://gbextrader.betdaq.co.uk")]
        public string BETDAQ_BASEURL { get { return S("BETDAQ_BASEURL"); } set { this["BETDAQ_BASEURL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("https://gbextrader.betdaq.com")]
        public string BETDAQ_BASEURL_COM { get { return S("BETDAQ_BASEURL_COM"); } set { this["BETDAQ_BASEURL_COM"] = value; } }

        [UserScopedSetting, DefaultSettingValue("/v2.0/Secure/SecureService.asmx")]
        public string BETDAQ_SECUREURL { get { return S("BETDAQ_SECUREURL"); } set { this["BETDAQ_SECUREURL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("/v2.0/ReadOnlyService.asmx")]
        public string BETDAQ_READONLYURL { get { return S("BETDAQ_READONLYURL"); } set { this["BETDAQ_READONLYURL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://www.vendor.example/vendorapi/regtrial.html")]
        public string REGISTER_URL { get { return S("REGISTER_URL"); } set { this["REGISTER_URL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://www.betfair.com/aboutUs/Betfair.Charges/")]
        public string BETFAIR_CHARGES_LINK { get { return S("BETFAIR_CHARGES_LINK"); } set { this["BETFAIR_CHARGES_LINK"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://www.oddschecker.com/horse-racing/market-movers")]
        public string ODDSCHECKER_URL { get { return S("ODDSCHECKER_URL"); } set { this["ODDSCHECKER_URL"] = value; } }

        // Result feeds (GetResultsTask); the XML one is followed by the event type id.
        [UserScopedSetting, DefaultSettingValue("http://rss.betfair.com/RSS.aspx?format=rss&sportID=4339")]
        public string URL_RSS_RESULTS_GREYHOUNDS { get { return S("URL_RSS_RESULTS_GREYHOUNDS"); } set { this["URL_RSS_RESULTS_GREYHOUNDS"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://rss.betfair.com/RSS.aspx?format=rss&sportID=7&countryID=1")]
        public string URL_RSS_RESULTS_HORSERACING_UK { get { return S("URL_RSS_RESULTS_HORSERACING_UK"); } set { this["URL_RSS_RESULTS_HORSERACING_UK"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://rss.betfair.com/RSS.aspx?format=rss&sportID=7&countryID=2")]
        public string URL_RSS_RESULTS_HORSERACING_US { get { return S("URL_RSS_RESULTS_HORSERACING_US"); } set { this["URL_RSS_RESULTS_HORSERACING_US"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://rss.betfair.com/RSS.aspx?format=rss&sportID=7")]
        public string URL_RSS_RESULTS_HORSERACING_OTHER { get { return S("URL_RSS_RESULTS_HORSERACING_OTHER"); } set { this["URL_RSS_RESULTS_HORSERACING_OTHER"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://rss.betfair.com/RSS.aspx?format=rss&sportID=7&exchangeID=2")]
        public string URL_RSS_BETFAIR_AUS { get { return S("URL_RSS_BETFAIR_AUS"); } set { this["URL_RSS_BETFAIR_AUS"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://www.betfair.com/partner/marketData_loader.asp?fa=ss&id=")]
        public string URL_XML_BETFAIR_RESULTS { get { return S("URL_XML_BETFAIR_RESULTS"); } set { this["URL_XML_BETFAIR_RESULTS"] = value; } }

        [UserScopedSetting, DefaultSettingValue("5")]
        public string MINUTES_AFTER_START_SHOW_PRICES { get { return S("MINUTES_AFTER_START_SHOW_PRICES"); } set { this["MINUTES_AFTER_START_SHOW_PRICES"] = value; } }

        [UserScopedSetting, DefaultSettingValue("2")]
        public string INITIAL_STAKE { get { return S("INITIAL_STAKE"); } set { this["INITIAL_STAKE"] = value; } }

        // Percent drift (oddschecker) that counts as significant.
        [UserScopedSetting, DefaultSettingValue("10")]
        public string SIGNIFICANT_DRIFT { get { return S("SIGNIFICANT_DRIFT"); } set { this["SIGNIFICANT_DRIFT"] = value; } }

        // Relive lists no day before this one.
        [UserScopedSetting, DefaultSettingValue("2015-01-01")]
        public string RELIVE_START_DAY { get { return S("RELIVE_START_DAY"); } set { this["RELIVE_START_DAY"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1.1")]
        public string QUICK_RESULTS_CUTOFF_BF { get { return S("QUICK_RESULTS_CUTOFF_BF"); } set { this["QUICK_RESULTS_CUTOFF_BF"] = value; } }

        // "1" lets the bot bet on markets in running.
        [UserScopedSetting, DefaultSettingValue("0")]
        public string BET_INPLAY { get { return S("BET_INPLAY"); } set { this["BET_INPLAY"] = value; } }

        [UserScopedSetting, DefaultSettingValue("https://licensing.example/")]
        public string LICENSE_SERVER_URL { get { return S("LICENSE_SERVER_URL"); } set { this["LICENSE_SERVER_URL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://..../hbr.php")]
        public string HEARTBEAT_URL { get { return S("HEARTBEAT_URL"); } set { this["HEARTBEAT_URL"] = value; } }

        // Results web sites and the tipster site (scheme and host, no trailing slash).
        [UserScopedSetting, DefaultSettingValue("http://www.sportinglife.com")]
        public string SPORTINGLIFE_URL { get { return S("SPORTINGLIFE_URL"); } set { this["SPORTINGLIFE_URL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://horses.sportinglife.com")]
        public string SPORTINGLIFE_HORSES_URL { get { return S("SPORTINGLIFE_HORSES_URL"); } set { this["SPORTINGLIFE_HORSES_URL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://www.thedogs.co.uk")]
        public string THEDOGS_URL { get { return S("THEDOGS_URL"); } set { this["THEDOGS_URL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://tab.mobi")]
        public string TAB_URL { get { return S("TAB_URL"); } set { this["TAB_URL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://tipsource.example")]
        public string TIPSTER_URL { get { return S("TIPSTER_URL"); } set { this["TIPSTER_URL"] = value; } }

        // The runners' silk images, followed by the file name Betfair gives for each.
        [UserScopedSetting, DefaultSettingValue("https://content.betfair.com/feeds_images/Horses/SilkColours/")]
        public string SILKS_URL { get { return S("SILKS_URL"); } set { this["SILKS_URL"] = value; } }
    }
}
