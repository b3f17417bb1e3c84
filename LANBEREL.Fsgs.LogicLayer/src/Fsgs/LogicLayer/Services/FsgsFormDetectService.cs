/*
 * Works out which form an XML document holds by testing it against a list of XPath expressions.
 * The constructor fills that list once from a FormPathConfig.xml resource embedded in this
 * assembly, keeping document order. GetFormName returns the name tied to the first path that
 * selects any element, or null when none match.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using LANBEREL.Fsgs.LogicLayer.VisualForms;
using LANBEREL.FormInfrastructure.Services;
using LANBEREL.Utility.SystemXMLExtensions;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public class FsgsFormDetectService : IFsgsFormDetectService
    {
        #region Cache

        /// <summary>
        /// Each entry pairs an XPath with a form name. Order matters, because an earlier path that
        /// matches wins over any later one.
        /// </summary>
        protected List<IFormPath> _formPathCache;

        #endregion

        public FsgsFormDetectService()
        {
            FillCache();
        }

        protected Stream FormPathXmlStream
        {
            get { return GetType().Assembly.GetManifestResourceStream("LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.FormConfiguration.FormPathConfig.xml"); }
        }

        public string GetFormName(Stream xml)
        {
            // The stream is rewound before parsing and again afterwards, so the caller gets it
            // back at position 0.
            xml.Position = 0;

            using (var reader = XmlReader.Create(xml))
            {
                var doc = XDocument.Load(reader);
                doc.ClearRequiredNamespace();
                // The paths are run against the document after namespace handling. The document's
                // elements would otherwise carry namespaces that the prefix-free paths in the
                // config cannot match.
                var formPath = _formPathCache.FirstOrDefault(f => doc.XPathSelectElement(f.Path) != null);
                xml.Position = 0;

                return formPath != null ? formPath.FormName : null;
            }
        }

        protected void FillCache()
        {
            _formPathCache = new List<IFormPath>();

            var reader = XmlReader.Create(FormPathXmlStream);
            reader.MoveToContent();
            // Deserialize consumes the whole FormPath element, so the next MoveToEntity call
            // starts after it and the loop moves forward.
            while (MoveToEntity(reader))
            {
                var formPath = (FormPath)new XmlSerializer(typeof(FormPath)).Deserialize(reader);
                _formPathCache.Add(formPath);
            }
        }

        /// <summary>
        /// Reads forward until the reader sits on a FormPath start element and returns true, or
        /// reaches EOF and returns false.
        /// </summary>
        protected bool MoveToEntity(XmlReader reader)
        {
            while (!reader.EOF && !(reader.NodeType == XmlNodeType.Element && reader.Name == "FormPath"))
                reader.Read();

            return !reader.EOF;
        }

    }
}
