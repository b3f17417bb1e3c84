using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Utility.Common;

namespace LANBEREL.Utility.IO.Converters
{
    /// <summary>
    /// XML to a stream and back. The stream holds the XML with its declaration, in the encoding the
    /// document declares (Windows-1251 when it declares none); <c>indent</c> lays it out on lines.
    /// Reading back starts at the beginning of the stream and leaves it open.
    /// </summary>
    public class XDocumentToStreamConverter : IConverter<XDocument, Stream>
    {
        private readonly bool _indent;

        public XDocumentToStreamConverter(bool indent = true)
        {
            _indent = indent;
        }

        public Stream Convert(XDocument value)
        {
            var encoding = Encodings.Windows1251;
            if (value.Declaration != null && !string.IsNullOrEmpty(value.Declaration.Encoding))
                encoding = Encoding.GetEncoding(value.Declaration.Encoding);
            return XmlStream.Write(value, encoding, _indent);
        }

        public XDocument ConvertBack(Stream value)
        {
            if (value.CanSeek)
                value.Position = 0;
            using (var reader = XmlReader.Create(value, new XmlReaderSettings { CloseInput = false }))
                return XDocument.Load(reader);
        }
    }

    /// <summary>
    /// An element to a stream (as the root of a Windows-1251 document) and back.
    /// </summary>
    public class XElementToStreamConverter : IConverter<XElement, Stream>
    {
        private readonly bool _indent;

        public XElementToStreamConverter(bool indent = true)
        {
            _indent = indent;
        }

        public Stream Convert(XElement value)
        {
            return XmlStream.Write(value, Encodings.Windows1251, _indent);
        }

        public XElement ConvertBack(Stream value)
        {
            if (value.CanSeek)
                value.Position = 0;
            using (var reader = XmlReader.Create(value, new XmlReaderSettings { CloseInput = false }))
                return XElement.Load(reader);
        }
    }

    internal static class XmlStream
    {
        public static Stream Write(XNode node, Encoding encoding, bool indent)
        {
            var stream = new MemoryStream();
            var settings = new XmlWriterSettings { Encoding = encoding, Indent = indent, CloseOutput = false };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                if (node is XElement)
                    writer.WriteStartDocument();
                node.WriteTo(writer);
            }
            stream.Position = 0;
            return stream;
        }
    }
}
