/*
 * Defines two data shapes for race results: a plain struct describing a requested market and a
 * Result record that converts itself to and from XML text. Result.ToString serializes the object
 * with XmlSerializer through an XmlFragmentWriter into an indented string. FromString reads such
 * text back, so the two form a round trip for passing results as strings. SourcesName turns the
 * numeric Source field into a readable label.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace CSharpAPI5.Utils
{
    public struct RequestResultTab
    {
        public string MarketName { get; set; }
        public string MarketId { get; set; }
        public string EventType { get; set; }
        public System.DateTime StartTime { get; set; }
    }

    [System.Serializable]
    public class Result
    {
        public int Day;
        public string Month;
        public System.TimeSpan Time;
        public string Name;
        public List<string> Winner;
        public List<string> AllWinners;
        public string Info;
        public int Source;
        public int MarketId;

        /// <summary>
        /// XmlSerializer writes the public fields, including each entry of Winner and AllWinners,
        /// so any field added here also changes the XML text and what FromString reads.
        /// </summary>
        public override string ToString()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Result));
            StringBuilder xmlStringBuilder = new StringBuilder();
            StringWriter stringWriter = new StringWriter(xmlStringBuilder);
            XmlFragmentWriter xmlWriter = new XmlFragmentWriter(stringWriter);
            xmlWriter.Formatting = System.Xml.Formatting.Indented;
            xmlSerializer.Serialize(xmlWriter, this);
            return xmlStringBuilder.ToString();
        }

        /// <summary>
        /// Expects text shaped like the ToString output; malformed or differently rooted XML makes
        /// Deserialize throw InvalidOperationException, which is not caught here.
        /// </summary>
        public static Result FromString(string s)
        {
            XmlSerializer ser = new XmlSerializer(typeof(Result));
            object objResult = ser.Deserialize(new StringReader(s));
            return (Result)objResult;
        }

        /// <summary>
        /// Keyed by the values stored in Source, from -1 to 3; a Source outside these keys has no
        /// entry, so indexing with it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, string> SourcesName = new Dictionary<int, string>{
                                                                                { -1, "in running odds" },
                                                                                { 0, "rss.betfair.com" },
                                                                                { 1, "alt. results for dogs or horses" },
                                                                                { 2, "alt. fast results for dogs" },
                                                                                { 3, "results for aus/nzl races"}
                                                                              };
    }
}
