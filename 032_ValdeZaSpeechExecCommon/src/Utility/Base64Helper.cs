/*
 * Converts objects to and from Base64 text in two independent pairs: BinaryFormatter through
 * ToBase64 and FromBase64, and XmlSerializer through the WithXmlSerializer methods. Text produced
 * by one pair can only be read back by its matching decoder. Both decoders swallow every failure
 * and return null.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.Common.Utility
{
    public static class Base64Helper
    {
        /// <summary>
        /// Create base64 string from object serialization.
        /// </summary>
        /// <param name="obj">The serialized object.</param>
        /// <returns>The base64 string.</returns>
        public static String ToBase64(this object obj)
        {
            Trace.LogEnter("Base64Helper", "ToBase64");
            // Serialization errors, such as a type not marked serializable, are not caught and
            // reach the caller.
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream memoryStream = new MemoryStream();
            formatter.Serialize(memoryStream, obj);
            memoryStream.Flush();

            return Convert.ToBase64String(memoryStream.ToArray());
        }

        /// <summary>
        /// Create base64 string from object serialization with XmlSerializer.
        /// </summary>
        /// <param name="obj">The serialized object.</param>
        /// <returns>The base64 string.</returns>
        public static String ToBase64WithXmlSerializer(this object obj)
        {
            Trace.LogEnter("Base64Helper", "ToBase64WithXmlSerializer");
            // The runtime type of obj is used, so a null obj throws here, and the decoder must be
            // asked for that same type.
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (MemoryStream memoryStream = new MemoryStream())
            {
                serializer.Serialize(memoryStream, obj);
                memoryStream.Flush();

                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Convert base64 string to object by deserializing its contents.
        /// </summary>
        /// <param name="s64">the base64 string</param>
        /// <returns>the object</returns>
        public static Object FromBase64(this String s64)
        {
            Trace.LogEnter("Base64Helper", "FromBase64");
            try
            {
                // Null or empty input yields null, the same result as malformed Base64 or a failed
                // deserialization, so callers cannot tell these cases apart.
                if (string.IsNullOrEmpty(s64))
                {
                    return null;
                }

                BinaryFormatter formatter = new BinaryFormatter();
                using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(s64)))
                {
                    return formatter.Deserialize(memoryStream);
                }
            }
            catch
            {
                return null;
            }
}

        /// <summary>
        /// Convert base64 string to object of type T by deserializing its contents with XmlSerializer.
        /// </summary>
        /// <param name="s64">The base64 string.</param>
        /// <returns>The object.</returns>
        public static T FromBase64WithXmlSerializer<T>(this String s64) where T : class
        {
            Trace.LogEnter("Base64Helper", "FromBase64WithXmlSerializer");
            try
            {
                // Unlike FromBase64, whitespace-only input is also treated as empty here.
                if (string.IsNullOrWhiteSpace(s64))
                {
                    return default(T);
                }

                // The serializer is built for T, so XML written for a different root type throws
                // and ends in the catch, which returns null.
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(s64)))
                {
                    return serializer.Deserialize(memoryStream) as T;
                }
            }
            catch
            {
                return default(T);
            }
        }
    }
}
