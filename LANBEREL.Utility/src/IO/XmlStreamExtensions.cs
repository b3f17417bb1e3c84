using System.IO;
using System.Xml;

namespace LANBEREL.Utility.IO
{
    public static class XmlStreamExtensions
    {
        /// <summary>
        /// Reads the XML document from the start of the stream and writes it into the target in the
        /// encoding its declaration names. Throws <see cref="XmlException"/> when the content is not XML.
        /// </summary>
        public static void SaveXmlToStream(this Stream source, Stream target)
        {
            if (source.CanSeek)
                source.Position = 0;
            var document = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            document.Load(source);
            document.Save(target);
        }
    }
}
