/*
 * Reads an object of type T from an XML stream. It uses the factory's serializer for T, or a
 * reflection-built XmlSerializer when the factory has none, and it leaves the stream open for the
 * caller to dispose.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Transport
{
    internal class TaxDeserializer
    {
        public static T Deserialize<T>(Stream data) where T : class
        {
            data.NotNull("data");
            var settings = new XmlReaderSettings
                           {
                               CloseInput = false //Поток освободим самостоятельно
                           };
            XmlReader xmlReader = XmlReader.Create(data, settings);
            var serializer = new CommonSerializerFactory().GetSerializer(typeof(T)) ?? new XmlSerializer(typeof(T));
            return (T)serializer.Deserialize(xmlReader);
        }
    }
}
