/*
 * Works out which form an XML document is by matching it against XPath entries read from an
 * embedded resource. The constructor loads every FormPath element of that resource into a cache.
 * GetFormName parses the stream, calls ClearRequiredNamespace on the document and returns the form
 * name of the first cached entry whose path selects an element. GetPDFPrintKeyByFormName looks up
 * an entry in the same cache by its form name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Xml.Serialization;
using LANBEREL.FormInfrastructure.Services;
using LANBEREL.Pfr.FormInfrastructure.Properties;
using LANBEREL.Utility.SystemXMLExtensions;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
    public class PfrFormDetectService : IPfrFormDetectService
    {
        protected List<IFormPath> _formPathCache;

        public PfrFormDetectService()
        {
            FillCache();
        }

        public string GetFormName(Stream xml)
        {
            // The stream is rewound before parsing and again after, so the caller can read it from
            // the start.
            xml.Position = 0;
            using (var reader = XmlReader.Create(xml))
            {
                var doc = XDocument.Load(reader);
                doc.ClearRequiredNamespace();
                // Entries are tried in resource order and the first match wins, so an earlier,
                // broader path hides later ones. When no path matches, formPath is null and the
                // method returns null.
                var formPath = _formPathCache.FirstOrDefault(f => doc.XPathSelectElement(f.Path) != null);
                xml.Position = 0;
                return formPath != null ? formPath.FormName : null;
            }
        }

        public string GetPDFPrintKeyByFormName(string formName)
        {
            var formPath = _formPathCache.FirstOrDefault(f => f.FormName == formName);
            // An unknown form name gives an empty string, where GetFormName gives null.
            if (formPath == null)
                return string.Empty;
            return formPath.PDFPrintKey;
        }

        protected void FillCache()
        {
            _formPathCache = new List<IFormPath>();
            var reader = XmlReader.Create(FormPathXmlStream);
            reader.MoveToContent();
            // Deserialize consumes the whole FormPath element, so each pass moves the reader past
            // the entry it has just read.
            while (MoveToEntity(reader))
            {
                var serializer = new XmlSerializer(typeof(FormPath));
                var value = (FormPath)serializer.Deserialize(reader);
                _formPathCache.Add(value);
            }
        }

        protected bool MoveToEntity(XmlReader reader)
        {
            // Skips nodes until it reaches a FormPath start element; reaching EOF returns false
            // and ends the fill loop.
            while (!reader.EOF && !(reader.NodeType == XmlNodeType.Element && reader.Name == "FormPath"))
                reader.Read();
            return !reader.EOF;
        }

        protected Stream FormPathXmlStream
        {
            get
            {
                return GetType().Assembly.GetManifestResourceStream(Settings.Default.FormPathResource);
            }
        }
    }
}
