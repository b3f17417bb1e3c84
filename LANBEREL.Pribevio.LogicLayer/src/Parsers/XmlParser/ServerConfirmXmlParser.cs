/*
 * Reads the three server confirmation values back from XML, using TryGetNodeValue for each.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Repository;

namespace LANBEREL.Pribevio.LogicLayer.Parsers.XmlParser{
    public class ServerConfirmXmlParser : LANBEREL.Repository.XmlParser
    {
        private readonly string TITLE = "имя";
        private readonly string CREATION_DATE = "датаСоздания";
        private readonly string REPORT_ID = "идентификаторОтчета";
        private readonly string REPORT_ID_OTHER = "идентификаторФсс";

        public ServerConfirmXmlParser(Stream docStream) : base(XElement.Load(XmlReader.Create(docStream)))
        {
        }

        public string GetTitle()
        {
            return TryGetNodeValue(TITLE);
        }

        public string GetDate()
        {
            return TryGetNodeValue(CREATION_DATE);
        }

        public string GetId()
        {
            // If the lookup for the report id element gives null, the second element name is
            // tried; the result is null only when both give null.
            return TryGetNodeValue(REPORT_ID) ?? TryGetNodeValue(REPORT_ID_OTHER);
        }
    }
}
