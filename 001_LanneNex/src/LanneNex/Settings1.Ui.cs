using System.Configuration;

namespace LanneNex
{
    // Address of the remote IDuplex service (net.tcp); the stand-in in stubs/DuplexService listens here.
    public sealed partial class Settings1
    {
        [UserScopedSetting, DefaultSettingValue("net.tcp://localhost:8734/Duplex")]
        public string DUPLEX_SERVICE_URL { get { return (string)this["DUPLEX_SERVICE_URL"]; } set { this["DUPLEX_SERVICE_URL"] = value; } }
    }
}
