/*
 * Reads and writes a СтатусПриемаТип value as a standalone XML element whose text is "1" or "2".
 * The writer maps the enum to text and the reader maps text back. Each throws on anything else.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using TORDALOR.Tax.RepositoryXml;

namespace TORDALOR.Tax.RepositoryXml.Serializers.СтатусПриемаТип
{
    public class XmlSerializationWriterСтатусПриемаТип : System.Xml.Serialization.XmlSerializationWriter
    {
        public void Write2_СтатусПриемаТип(object o)
        {
            WriteStartDocument();
            // A null value becomes an empty element rather than nothing.
            if (o == null)
            {
                WriteEmptyTag(@"СтатусПриемаТип", @"");
                return;
            }
            WriteElementString(@"СтатусПриемаТип", @"", Write1_СтатусПриемаТип(((TORDALOR.Tax.RepositoryXml.СтатусПриемаТип)o)));
        }

        string Write1_СтатусПриемаТип(TORDALOR.Tax.RepositoryXml.СтатусПриемаТип v)
        {
            string s = null;
            switch (v)
            {
                case  TORDALOR.Tax.RepositoryXml.СтатусПриемаТип.Item1: s = @"1"; break;
                case  TORDALOR.Tax.RepositoryXml.СтатусПриемаТип.Item2: s = @"2"; break;
                // Any other underlying value fails. A value cast from 3 reports "3", formatted
                // with the invariant culture.
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"TORDALOR.Tax.RepositoryXml.СтатусПриемаТип");
            }
            return s;
        }

        protected override void InitCallbacks()
        {
        }
    }

    public class XmlSerializationReaderСтатусПриемаТип : System.Xml.Serialization.XmlSerializationReader
    {
        /// <summary>
        /// Atomized names filled by InitIDs. The reference comparisons below work only because the
        /// reader returns strings from the same NameTable.
        /// </summary>
        string id1_СтатусПриемаТип;
        string id2_Item;

        public object Read2_СтатусПриемаТип()
        {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                // Matches only a СтатусПриемаТип element in the empty namespace. Any other element
                // throws, while a non-element node goes to UnknownNode and the method returns
                // null.
                if (((object) Reader.LocalName == (object)id1_СтатусПриемаТип && (object) Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read1_СтатусПриемаТип(Reader.ReadElementString());
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":СтатусПриемаТип");
            }
            return (object)o;
        }

        TORDALOR.Tax.RepositoryXml.СтатусПриемаТип Read1_СтатусПриемаТип(string s)
        {
            switch (s) {
                // Text is matched exactly, so " 1" or "01" throws rather than mapping to Item1.
                case @"1": return TORDALOR.Tax.RepositoryXml.СтатусПриемаТип.Item1;
                case @"2": return TORDALOR.Tax.RepositoryXml.СтатусПриемаТип.Item2;
                default: throw CreateUnknownConstantException(s, typeof(TORDALOR.Tax.RepositoryXml.СтатусПриемаТип));
            }
        }

        protected override void InitCallbacks()
        {
        }

        protected override void InitIDs()
        {
            id1_СтатусПриемаТип = Reader.NameTable.Add(@"СтатусПриемаТип");
            id2_Item = Reader.NameTable.Add(@"");
        }
    }
}
