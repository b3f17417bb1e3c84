/*
 * Pulls three strings from a short server confirmation page by reading the document's top-level
 * nodes directly, and writes them as three child elements of one XML root into a new MemoryStream.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using HtmlAgilityPack;

namespace LANBEREL.Pribevio.LogicLayer.Parsers{
    public class ServerConfirmHtmlToXmlParser : HtmlParser{
        public ServerConfirmHtmlToXmlParser(Stream documentStream) : base(documentStream){
        }

        public string GetTitle(){
            return _documentForParse.DocumentNode.ChildNodes.First().InnerText;
        }

        public string GetDateConfirmCreated(){
            // This reads the inner text of the node that follows the first br node. The br node
            // itself is parsed as empty.
            return _documentForParse.DocumentNode.ChildNodes.First(n => n.Name == "br").NextSibling.InnerText.Replace("\r\n", "");
        }

        public string GetReportId(){
            // Takes the last top-level node's text with CRLF pairs removed; a lone LF or CR stays.
            return _documentForParse.DocumentNode.ChildNodes.Last().InnerText.Replace("\r\n", "");
        }

        public Stream GetXml(){
            var storage = new MemoryStream();
            // XmlWriter.Create leaves the MemoryStream open when disposed by default, so the
            // stream can still be returned after the using block.
            using (var writer = XmlWriter.Create(storage)){
                var document =
                    new XElement("подтверждениеСервера", 
                    new XElement("имя", GetTitle()), 
                    new XElement("датаСоздания", GetDateConfirmCreated()), 
                    new XElement("идентификаторОтчета", GetReportId()));
                document.Save(writer);
            }
            return storage;
        }
    }
}
