/*
 * Reads an object of type T from an XML stream, using the serializer that SerializerFactory picks
 * for T.
 */
namespace LANBEREL.Tax.Transport {
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using LANBEREL.Utility.Extensions;

    // Десериализатор объектов
    internal class TaxDeserializer {
        public static T Deserialize<T>(Stream data) where T : class {
            data.NotNull("data");
            // CloseInput = false keeps the reader from closing the caller's stream, so the caller
            // still owns it.
            var xrSettings = new XmlReaderSettings { CloseInput = false };
            var xmlReader = XmlReader.Create(data, xrSettings);
            var serializer = new SerializerFactory().GetSerializer(typeof(T));
            return (T)serializer.Deserialize(xmlReader);
        }
    }
}
