/*
 * Writes an object as indented XML in the given encoding into a new MemoryStream, and returns that
 * stream rewound for the caller to read and dispose.
 */
namespace LANBEREL.Tax.Transport {
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using LANBEREL.Utility.Extensions;

    // Сериализатор объектов
    internal class TaxSerializer
    {
        public static Stream Serialize<T>(T inMemoryXml, Encoding encoding) where T : class {
            inMemoryXml.NotNull("inMemoryXml");
            encoding.NotNull("encoding");
            var result = new MemoryStream();
            var xwSettings = new XmlWriterSettings {
                CloseOutput = false,
                Encoding = encoding,
                Indent = true,
                IndentChars = "   ",
                NewLineHandling = NewLineHandling.Replace,
                NewLineChars = Environment.NewLine
            };
            var writer = XmlWriter.Create(result, xwSettings);
            var serializer = new SerializerFactory().GetSerializer(typeof(T));
            // When the factory has no serializer for T, a plain XmlSerializer built for T is used
            // instead.
            if (serializer == null) {
                serializer = new XmlSerializer(typeof(T));
            }
            var ns = new XmlSerializerNamespaces();
            // Mapping an empty prefix to the empty namespace stops XmlSerializer from adding its
            // default xsi and xsd declarations to the root element.
            ns.Add(String.Empty, String.Empty);
            serializer.Serialize(writer, inMemoryXml, ns);
            result.Flush();
            // Without this rewind the caller would start reading at the end of the stream and get
            // no data.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
    }
}
