using System.Collections.Generic;

namespace LanneNex.SOAPApi
{
    // One market of a listMarketBook reply, as read by DataContractJsonSerializer (wire names).
    public class MarketBookResult
    {
        public string marketId { get; set; }
        public string status { get; set; }
        public List<Runner> runners { get; set; }
    }

    // A JSON-RPC request body.
    public class PostData
    {
        public string jsonrpc { get; set; } = "2.0";
        public string method { get; set; }
        public ListMarketBookParams @params { get; set; }
        public int id { get; set; }
    }
}
