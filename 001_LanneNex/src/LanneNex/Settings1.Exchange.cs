/*
 * Declares user-scoped string settings that hold the Betfair betting, account, navigation, login
 * and keep-alive endpoint URLs, each with a built-in default. A value saved for the user replaces
 * the default, so one endpoint can be redirected without rebuilding.
 */
using System.Configuration;

namespace LanneNex
{
    // Betfair endpoints, so that a run can point them at the stand-ins on this machine.
    public sealed partial class Settings1
    {
        /// <summary>
        /// The getter casts the settings indexer result, so the key string must match the property
        /// name exactly, or reads and writes go to different entries.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("https://api.betfair.com/exchange/betting/json-rpc/v1/")]
        public string BETFAIR_BETTING_URL { get { return (string)this["BETFAIR_BETTING_URL"]; } set { this["BETFAIR_BETTING_URL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("https://api.betfair.com/exchange/account/json-rpc/v1/")]
        public string BETFAIR_ACCOUNT_URL { get { return (string)this["BETFAIR_ACCOUNT_URL"]; } set { this["BETFAIR_ACCOUNT_URL"] = value; } }

        /// <summary>
        /// Unlike the JSON-RPC endpoints, this is a REST path to a single JSON document.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("https://api.betfair.com/exchange/betting/rest/v1/en/navigation/menu.json")]
        public string BETFAIR_NAVIGATION_URL { get { return (string)this["BETFAIR_NAVIGATION_URL"]; } set { this["BETFAIR_NAVIGATION_URL"] = value; } }

        /// <summary>
        /// Same paths as BETFAIR_BETTING_URL and BETFAIR_ACCOUNT_URL, but on the api-au host.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("https://api-au.betfair.com/exchange/betting/json-rpc/v1/")]
        public string BETFAIR_AU_BETTING_URL { get { return (string)this["BETFAIR_AU_BETTING_URL"]; } set { this["BETFAIR_AU_BETTING_URL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("https://api-au.betfair.com/exchange/account/json-rpc/v1/")]
        public string BETFAIR_AU_ACCOUNT_URL { get { return (string)this["BETFAIR_AU_ACCOUNT_URL"]; } set { this["BETFAIR_AU_ACCOUNT_URL"] = value; } }

        /// <summary>
        /// Login and keep-alive use the identitysso host rather than the api host.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("https://identitysso.betfair.com/api/login")]
        public string BETFAIR_LOGIN_URL { get { return (string)this["BETFAIR_LOGIN_URL"]; } set { this["BETFAIR_LOGIN_URL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("https://identitysso.betfair.com/api/keepAlive")]
        public string BETFAIR_KEEPALIVE_URL { get { return (string)this["BETFAIR_KEEPALIVE_URL"]; } set { this["BETFAIR_KEEPALIVE_URL"] = value; } }
    }
}
