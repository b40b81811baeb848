/*
 * Wraps Newtonsoft.Json for JSON-RPC 2.0 calls. A JsonRequest is turned into text or written to a
 * writer. A reply is read back as a JsonResponse<T>, whose Result holds the typed payload and
 * whose Error, when set, holds the error object. Serialising skips null properties, so request
 * members left unset never reach the wire, while reading uses Newtonsoft's default settings.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Api_ng_sample_code.Json
{
    // JSON-RPC (de)serialisation over Newtonsoft.Json; nulls are left out of requests.
    public static class JsonConvert
    {
        /// <summary>
        /// Shared by every Serialize call: with NullValueHandling.Ignore, a request whose Params is
        /// left null is sent without a params member.
        /// </summary>
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        public static string Serialize<T>(T value)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(value, settings);
        }

        public static T Deserialize<T>(string json)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }

        public static void Export(JsonRequest request, TextWriter writer)
        {
            writer.Write(Serialize(request));
        }

        public static JsonResponse<T> Import<T>(string json)
        {
            return Deserialize<JsonResponse<T>>(json);
        }

        public static JsonResponse<T> Importreader<T>(TextReader reader)
        {
            // Reads the reader to its end before parsing, so the whole reply is held as one
            // string.
            return Import<T>(reader.ReadToEnd());
        }
    }

    public class JsonRequest
    {
        /// <summary>
        /// The property has only a getter that returns a fixed value, so every request declares
        /// version 2.0 and callers cannot change it.
        /// </summary>
        [JsonProperty("jsonrpc")]
        public string JsonRpc { get { return "2.0"; } }

        [JsonProperty("method")]
        public string Method { get; set; }

        [JsonProperty("params")]
        public IDictionary<string, object> Params { get; set; }

        [JsonProperty("id")]
        public object Id { get; set; }
    }

    public class JsonResponse<T>
    {
        [JsonProperty("jsonrpc")]
        public string JsonRpc { get; set; }

        [JsonProperty("result")]
        public T Result { get; set; }

        /// <summary>
        /// This resolves to the error class below, not to System.Exception, because this file has
        /// no using System.
        /// </summary>
        [JsonProperty("error")]
        public Exception Error { get; set; }

        [JsonProperty("id")]
        public object Id { get; set; }

        /// <summary>
        /// Computed from Error and ignored by the serializer, so it is never read from or written
        /// to JSON.
        /// </summary>
        [JsonIgnore]
        public bool HasError { get { return Error != null; } }
    }

    // A JSON-RPC error object; data holds "exceptionname" and the APINGException under that name.
    public class Exception
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public JObject Data { get; set; }
    }
}
