/*
 * Converts objects of type T to and from XML text with XmlSerializer. Both methods catch every
 * exception and return a fallback instead: null from Serialize and default(T) from DeSerialize.
 * Callers therefore cannot tell a failure from a genuinely null result.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Veltatec.Common.Helpers
{
    /// <summary>
    /// Serialization helper
    /// </summary>
    public static class Serialization
    {
        /// <summary>
        /// Serializes the specified object to serialize.
        /// </summary>
        /// <typeparam name="T">The object to serialize to</typeparam>
        /// <param name="objectToSerialize">The object to serialize.</param>
        public static string Serialize<T>(T objectToSerialize)
        {
            string returnValue;
            try
            {
                using (var textWriter = new StringWriter())
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                    xmlSerializer.Serialize(textWriter, objectToSerialize);
                    // Returning inside the using block still disposes the writer, after ToString
                    // has captured the XML.
                    return textWriter.ToString();
                }
            }
            catch
            {
                // Any failure, such as a type XmlSerializer cannot handle, yields null.
                returnValue = null;
            }

            return returnValue;
        }

        /// <summary>
        /// Deserializes the specified XML.
        /// </summary>
        /// <param name="xmlToDeserialize">The XML to deserialize.</param>
        public static T DeSerialize<T>(string xmlToDeserialize)
        {
            T returnValue;

            try
            {
                // Null or empty input skips parsing and yields default(T), for example null for
                // reference types and 0 for int.
                if (string.IsNullOrEmpty(xmlToDeserialize))
                {
                    returnValue = default(T);
                }
                else
                {
                    // The reader prohibits DTDs, so input that contains one throws and reaches the
                    // catch below.
                    using (StringReader textReader = new StringReader(xmlToDeserialize))
                    using (XmlReader xmlReader = XmlReader.Create(textReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                        returnValue = (T)xmlSerializer.Deserialize(xmlReader);
                    }
                }
            }
            catch (System.Exception)
            {
                // Malformed XML, or a root element that does not match T, also ends here.
                returnValue = default(T);
            }

            return returnValue;
        }
    }
}
