using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using CSharpAPI5.Utils;

namespace CSharpAPI5
{
    // A request queued for the results sources (ResultsManager.ClientRequests).
    public interface IClientRequests
    {
    }

    /// <summary>
    /// A results request for one market from one source. Clients send it to the pipe server as
    /// XML ("R:::" + ToString()); ServerResult is the server's own state and is not sent.
    /// </summary>
    [Serializable]
    public class RequestResult : IClientRequests
    {
        public string EventType { get; set; }
        public int MarketId { get; set; }
        public string MarketName { get; set; }
        public DateTime RaceTime { get; set; }
        public int Source { get; set; }

        [XmlIgnore]
        public object ServerResult { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            XmlFragmentWriter writer = new XmlFragmentWriter(new StringWriter(sb));
            new XmlSerializer(typeof(RequestResult)).Serialize(writer, this);
            return sb.ToString();
        }

        public static RequestResult FromString(string s)
        {
            return (RequestResult)new XmlSerializer(typeof(RequestResult)).Deserialize(new StringReader(s));
        }
    }
}
