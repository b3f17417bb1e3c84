/*
 * Writes an object of type T as indented XML in the given encoding to a new MemoryStream. The
 * stream is rewound to the start, and the caller owns it. The serializer comes from
 * CommonSerializerFactory, with a reflection-built XmlSerializer as the fallback.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Transport
{
    internal class TaxSerializer
    {
        public static Stream Serialize<T>(T inMemoryXml, Encoding encoding) where T : class
        {
            inMemoryXml.NotNull("inMemoryXml");
            encoding.NotNull("encoding");

            var stream = new MemoryStream();
            XmlWriter xmlWriter = XmlWriter.Create(stream, new XmlWriterSettings
                                                           {
                                                               CloseOutput = false, //Поток освободим самостоятельно, что бы иметь возможность его прочитать
                                                               Encoding = encoding,
                                                               Indent = true,
                                                               IndentChars = "   ",
                                                               NewLineHandling = NewLineHandling.Replace,
                                                               NewLineChars = Environment.NewLine
                                                           });

            var factory = new CommonSerializerFactory();
            var serializer = factory.GetSerializer(typeof(T));
            if (serializer == null)
                serializer = new XmlSerializer(typeof(T));
            // Registering only an empty prefix for the empty namespace stops the serializer from
            // adding the default xsi and xsd namespace declarations to the root element.
            var ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);
            serializer.Serialize(xmlWriter, inMemoryXml, ns);
            stream.Flush();

            // Without this rewind the caller would read from the end and see an empty stream.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }
    }
}
