// Replacement for the SocketIOClient.Newtonsoft.Json package, which no registry here serves: the
// socket.io client's payloads and acknowledgements go through Newtonsoft.Json.
using Newtonsoft.Json;
using SocketIOClient.JsonSerializer;
using System.Collections.Generic;

namespace SocketIOClient.Newtonsoft.Json
{
    public class NewtonsoftJsonSerializer : IJsonSerializer
    {
        /// <summary>
        /// Each byte[] is taken out as a binary attachment and left in the JSON as a placeholder.
        /// </summary>
        public JsonSerializeResult Serialize(object[] data)
        {
            var byteArrayConverter = new ByteArrayConverter();
            return new JsonSerializeResult
            {
                Json = JsonConvert.SerializeObject(data, byteArrayConverter),
                Bytes = byteArrayConverter.Bytes
            };
        }

        public T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public T Deserialize<T>(string json, IList<byte[]> incomingBytes)
        {
            var byteArrayConverter = new ByteArrayConverter();
            byteArrayConverter.Bytes.AddRange(incomingBytes);
            return JsonConvert.DeserializeObject<T>(json, byteArrayConverter);
        }
    }
}
