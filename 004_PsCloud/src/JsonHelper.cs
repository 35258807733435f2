/*
 * Turns a value into JSON text and back with DataContractJsonSerializer for the given type T,
 * using UTF-8 for the bytes both ways.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace PsCloud
{
    public static class JsonHelper
    {
        public static string JsonSerializer<T>(T t)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, t);
                // ToArray copies just the bytes written, not the stream's spare buffer, so no
                // trailing zeros reach the string.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static T JsonDeserialize<T>(string jsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                return (T)serializer.ReadObject(ms);
            }
        }
    }
}
