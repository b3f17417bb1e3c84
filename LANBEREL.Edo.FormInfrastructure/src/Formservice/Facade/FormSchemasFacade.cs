/*
 * Works out which form a document stream belongs to and gives access to that form's schema. Form
 * listings are passed to an IGetFormsInfo and schema loading to an IXsdRepository. The constructor
 * reads FormPath entries from an embedded resource into a list, which later serves form-name
 * lookups by XPath and print-key lookups by name. Detection first reads the KND and form version
 * through the search-param service and picks the single form that matches both. If either value is
 * missing, it rewinds the stream and lets the form-info source decide by content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.Edo.FormInfrastructure.Forms;
using LANBEREL.Edo.FormInfrastructure.Properties;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.FormInfrastructure.Services;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.SystemXMLExtensions;

namespace LANBEREL.Edo.FormInfrastructure.Formservice.Facade
{
    public class FormSchemasFacade : IFormSchemasFacade
    {
        #region fileds
        private const Int32 CacheClearPeriodInSeconds = 60;

        private IGetFormsInfo _accessFormInfo;
        private IXsdRepository _xsdLoader;
        private IEdoSearchParamEngineService _searchSrv;
        /// <summary>
        /// Filled once in the constructor, in resource order; lookups take the first match, so
        /// earlier entries win.
        /// </summary>
        protected List<IFormPath> _formPathCache;
        #endregion

        #region properties
        protected Stream FormPathXmlStream
        {
            get
            {
                // Each access opens a new resource stream by the name held in settings; it is null
                // when this assembly has no such resource.
                return GetType().Assembly.GetManifestResourceStream(Settings.Default.FormPathConfigResource);
            }
        }
        #endregion

        #region .ctor

        public FormSchemasFacade(IXsdRepository loader, IEdoSearchParamEngineService searchService, IGetFormsInfo accessFormInfo)
        {
            _accessFormInfo = accessFormInfo;
            _xsdLoader = loader;
            _searchSrv = searchService;

            // Runs during construction, so a missing or malformed resource makes the constructor
            // throw.
            FillCache();
        }

        #endregion

        #region public members

        public Stream GetXSD(IFormInfo info)
        {
            return _xsdLoader.GetSchemaStream(info.SchemaResource);
        }

        public IEnumerable<IXsdSchema> ResolveXsdSchemas(string schemaRersourceName)
        {
            return _xsdLoader.Load(schemaRersourceName);
        }

        /// <summary>
        /// метод получения описания формы по файлу
        /// </summary>
        public IFormInfo DetectForm(Stream file)
        {
            var searchKnd = _searchSrv.GetParamValue(file, TaxParamNames.KND);
            var searchVer = _searchSrv.GetParamValue(file, TaxParamNames.VersForm);

            // If either value is absent, the stream is rewound to the start and detection falls
            // back to content, because the reads above may have moved the stream.
            if (searchKnd.IsNull() || searchVer.IsNull())
            {
                file.Position = 0;
                return _accessFormInfo.GetFormsInfoByContent(file);
            }

            // XmlConvert parses with invariant rules, so "5.01" gives 5.01m in any culture; a
            // non-numeric value throws FormatException.
            var ver = XmlConvert.ToDecimal(searchVer.ToString());

            return GetDocumentInfo(searchKnd.ToString(), ver);
        }

        public String GetFormName(Stream xml)
        {
            try
            {
                xml.Position = 0;
                // leaveOpen is true, so disposing the reader leaves the caller's stream open for
                // later use.
                using (var streamReader = new StreamReader(xml, xml.GetEncoding(), true, 1024, true))
                {
                    using (var reader = XmlReader.Create(streamReader))
                    {
                        var doc = XDocument.Load(reader);
                        doc.ClearRequiredNamespace();
                        // Each cached Path is tried as an XPath in list order, and the first one
                        // that selects an element supplies the name.
                        var formName = _formPathCache.FirstOrDefault(f => doc.XPathSelectElement(f.Path) != null);
                        xml.Position = 0;
                        return formName != null ? formName.FormName : null;
                    }
                }
            }
            catch { }

            // Any failure in reading, parsing or XPath evaluation ends here with null, and the
            // stream position is then not restored.
            return null;
        }

        public string GetPDFPrintKeyByFormName(string formName)
        {
            var form = _formPathCache.FirstOrDefault(e => e.FormName == formName);
            // Returns an empty string, not null, when no entry has this name or the entry has no
            // print key.
            return form != null && form.PDFPrintKey != null ? form.PDFPrintKey : string.Empty;
        }
        #endregion
        #region IGetFormsInfo implements

        public IEnumerable<IFormInfo> GetFormsInfo()
        {
            return _accessFormInfo.GetFormsInfo();
        }

        public IFormInfo GetFormsInfoByContent(Stream content)
        {
            return _accessFormInfo.GetFormsInfoByContent(content);
        }
        #endregion


        public IEnumerable<IEdoReportingInfo> GetReportingInfos()
        {
            return _accessFormInfo.GetReportingInfos();
        }
        #region private members
        private IFormInfo GetDocumentInfo(String resultKND, Decimal version)
        {
            // Forms without a version are dropped first. SingleOrDefault returns null when nothing
            // matches and throws InvalidOperationException when two forms share the KND and
            // version. Decimal equality ignores scale, so a version of 5.01 matches 5.010.
            return GetFormsInfo().Where(e => e.Version != null).SingleOrDefault(e => resultKND == e.KND && Decimal.Equals(version, (Decimal)e.Version));
        }

        private void FillCache()
        {
            _formPathCache = new List<IFormPath>();

            var reader = XmlReader.Create(FormPathXmlStream);

            reader.MoveToContent();

            // Each pass skips to the next FormPath element and deserializes it; Deserialize moves
            // past the element it reads, so the loop advances.
            while (MoveToEntity(reader))
            {
                var serializer = new XmlSerializer(typeof(FormPath));
                var info = (FormPath)serializer.Deserialize(reader);

                _formPathCache.Add(info);
            }
        }

        private bool MoveToEntity(XmlReader reader)
        {
            // Name includes any prefix, so only elements written exactly as FormPath stop the
            // scan.
            while (!reader.EOF && (reader.NodeType != XmlNodeType.Element || !(reader.Name == "FormPath")))
            {
                reader.Read();
            }

            // True means the reader now sits on a FormPath element.
            if (!reader.EOF)
                return true;
            else
                return false;
        }

        #endregion
    }
}
