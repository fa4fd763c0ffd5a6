// Part of the replacement for the SocketIOClient.Newtonsoft.Json package: socket.io sends byte[]
// values as binary attachments, each standing in the JSON as {"_placeholder":true,"num":index}.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace SocketIOClient.Newtonsoft.Json
{
    public class ByteArrayConverter : JsonConverter
    {
        public List<byte[]> Bytes { get; } = new List<byte[]>();

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(byte[]);
        }

        public override void WriteJson(JsonWriter writer, object value, global::Newtonsoft.Json.JsonSerializer serializer)
        {
            Bytes.Add((byte[])value);
            writer.WriteStartObject();
            writer.WritePropertyName("_placeholder");
            writer.WriteValue(true);
            writer.WritePropertyName("num");
            writer.WriteValue(Bytes.Count - 1);
            writer.WriteEndObject();
        }

        /// <summary>
        /// A placeholder gives the attachment it numbers; anything else (null, base64) is read as
        /// Newtonsoft.Json reads it.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, global::Newtonsoft.Json.JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            if (token.Type == JTokenType.Object && (bool?)token["_placeholder"] == true)
            {
                return Bytes[(int)token["num"]];
            }

            return token.ToObject<byte[]>();
        }
    }
}
