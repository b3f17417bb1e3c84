/*
 * Lets derived classes write themselves as XML. Every Save and ToBytes overload ends in
 * Save(Stream, Encoding), which serializes the runtime type of the instance. Without an explicit
 * encoding, Windows-1251 from Encodings is used.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Utility.Common;

namespace LANBEREL.Fsgs.Repository.Xml
{
    public class XmlMapperBase
    {
        public void Save(string filePath)
        {
            // File.Create overwrites any existing file at the path.
            using(FileStream stream = File.Create(filePath))
            {
                Save(stream);
            }
        }

        public void Save(Stream stream)
        {
            Save(stream, Encodings.Windows1251);
        }

        public void Save(Stream stream, Encoding encoding)
        {
            // Output is indented with three spaces, and line breaks inside values are replaced by
            // Environment.NewLine, so line endings follow the running platform.
            var writer = XmlWriter.Create(stream, new XmlWriterSettings()
            {
                Encoding = encoding,
                Indent = true,
                IndentChars = "   ",
                NewLineHandling = System.Xml.NewLineHandling.Replace,
                NewLineChars = Environment.NewLine
            });

            // GetType returns the derived type, so the subclass's own properties are written.
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops the serializer adding xsi and xsd
            // declarations to the root.
            ns.Add("", "");
            serializer.Serialize(writer, this, ns);
        }

        public byte[] ToBytes()
        {
            using(MemoryStream stream = new MemoryStream())
            {
                Save(stream);
                // ToArray returns the whole buffer whatever the stream position is.
                return stream.ToArray();
            }
        }

        public byte[] ToBytes(Encoding encoding)
        {
            using(MemoryStream stream = new MemoryStream())
            {
                Save(stream, encoding);
                return stream.ToArray();
            }
        }
    }
}
