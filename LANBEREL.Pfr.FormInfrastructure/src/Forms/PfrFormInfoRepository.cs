/*
 * Loads PFR form definitions (schemas) and reporting infos from an embedded XML resource by
 * supplying the element-level hooks that FormInfoRepositoryXml drives. InitReader reads the
 * DefaultConfiguration element. MoveToInfoEntity and GetSingleReportingInfo then read reporting
 * infos, and MoveToEntity and GetSingleFormInfo read the four schema element kinds. Each
 * user-creatable schema is linked by identifier to a reporting info already held in
 * _reportingInfosCache, and its document type is derived from that reporting info's form type.
 * Every schema gets a name creator built by reflection. GetSingleReportingByType and
 * FillEditorParams use the defaults stored by InitReader, so they depend on it having run on the
 * same reader first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Entities;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Pfr.FormInfrastructure.Properties;
using LANBEREL.Repository.Entities;
using LANBEREL.Utility.Extensions.DictionaryExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
    public class PfrFormInfoRepository : FormInfoRepositoryXml<IPfrFormInfo, IPfrReportingInfo>, IPfrFormInfoRepository
    {
        /// <summary>
        /// Both defaults come from DefaultConfiguration. The name creator is used for schemas whose
        /// editor names none, and the form type is used for reporting infos whose form type is
        /// Unknown.
        /// </summary>
        private string _defaultNameCreator;
        private FormType _dafaultFormType;
        private const string SCHEMA_ELEMENT_Name = "Schema";
        private const string HTML_SCHEMA_ELEMENT_Name = "HtmlSchema";
        private const string SCHEMA_NON_CREATE_ELEMENT_Name = "SchemaNonCreate";
        private const string HTML_SCHEMA_NON_CREATE_ELEMENT_Name = "HtmlSchemaNonCreate";

        public PfrFormInfoRepository()
        {
            
        }

        public PfrFormInfoRepository(Func<IEnumerable<IPfrReportingInfo>> getReportingInfosFunc, Func<IEnumerable<IPfrFormInfo>> getFormInfosFunc)
            : base(getReportingInfosFunc, getFormInfosFunc)
        {
            
        }

        /// <summary>
        /// Built lazily and then reused. Its keys are the exact element names that count as
        /// reporting infos, and each value deserializes that element to its own type.
        /// </summary>
        private IDictionary<string, Func<XmlReader, IPfrReportingInfo>> _reportingInfoProcessingConfig;

        protected IDictionary<string, Func<XmlReader, IPfrReportingInfo>> ReportingInfoProcessingConfig
        {
            get
            {
                if (_reportingInfoProcessingConfig == null)
                {
                    _reportingInfoProcessingConfig = new SortedDictionary<string, Func<XmlReader, IPfrReportingInfo>>{
                        {"MonthlyReportingInfo", reader=> GetSingleReportingByType<ConfigurationReportingInfosMonthlyReportingInfo>(reader)},
                        {"ReportingInfo", reader=> GetSingleReportingByType<ConfigurationReportingInfosReportingInfo>(reader)}
                    };
                }
                return _reportingInfoProcessingConfig;
            }
        }

        /// <summary>
        /// A form is offered for creating when it has reporting info and either has no end date,
        /// ends after now, or has document type None, which is offered regardless of its end
        /// date. Distinct removes the repeats that occur when several schemas share one reporting
        /// info.
        /// </summary>
        public IEnumerable<IPfrReportingInfo> GetAllInfosForCreating()
        {
            return GetAll().Where(f => f.ReportingInfo != null && (!f.End.HasValue || f.End.Value > DateTime.Now || f.DocumentType == PFRDocumentType.None)).Select(i => i.ReportingInfo).Distinct();
        }

        protected override Stream FormInfoXmlStream
        {
            get
            {
                return this.GetType().Assembly.GetManifestResourceStream(Settings.Default.SchemasResource);
            }
        }

        protected override IPfrFormInfo GetSingleFormInfo(XmlReader reader)
        {
            // MoveToEntity stops only on the four schema element names, so anything that is not
            // Schema, HtmlSchema or SchemaNonCreate is read as HtmlSchemaNonCreate at the end of
            // this method.
            if (reader.Name == SCHEMA_ELEMENT_Name)
            {
                var serializer = new XmlSerializer(typeof(ConfigurationSchemasSchema));
                var schema = (ConfigurationSchemasSchema)serializer.Deserialize(reader);
                schema.SetCanCreateByUser(true);
                // Matching is by exact equality of the reporting info's Identifier with the
                // schema's ReportingInfo value. When nothing matches, the schema gets no reporting
                // info and no type here, and GetAllInfosForCreating filters it out.
                var reportingInfo = _reportingInfosCache.FirstOrDefault(i => i.Identifier == schema.ReportingInfo);
                if (reportingInfo != null)
                {
                    schema.SetReportingInfo(reportingInfo);
                    // Form types not listed here leave the schema's type as deserialized.
                    switch (reportingInfo.FormType)
                    {
                        case FormType.Report:
                            // For reports, the reporting info's identifier string is converted to
                            // the PFRDocumentType value it names.
                            schema.SetType(reportingInfo.Identifier.FromStringValue<PFRDocumentType>());
                            break;
                        case FormType.ConcessionalProfessions:
                        case FormType.MaketEVD:
                        case FormType.PensionAssignment:
                            schema.SetType(PFRDocumentType.LetterAttachment);
                            break;
                        case FormType.SioZp:
                            schema.SetType(PFRDocumentType.SIoZP);
                            break;
                        case FormType.SIoVMR:
                            schema.SetType(PFRDocumentType.SIoVMR);
                            break;
                        case FormType.SIoRUN:
                            schema.SetType(PFRDocumentType.SIoRUN);
                            break;
                    }
                }
                FillEditorParams(schema);
                return schema;
            }
            if (reader.Name == HTML_SCHEMA_ELEMENT_Name)
            {
                var serializer = new XmlSerializer(typeof(ConfigurationSchemasHtmlSchema));
                var schema = (ConfigurationSchemasHtmlSchema)serializer.Deserialize(reader);
                schema.SetCanCreateByUser(true);
                var reportingInfo = _reportingInfosCache.FirstOrDefault(i => i.Identifier == schema.ReportingInfo);
                if (reportingInfo != null)
                {
                    schema.SetReportingInfo(reportingInfo);
                    switch (reportingInfo.FormType)
                    {
                        case FormType.Report:
                            schema.SetType(reportingInfo.Identifier.FromStringValue<PFRDocumentType>());
                            break;
                        // Unlike Schema, the HTML variant maps these three form types to SIoZP,
                        // not LetterAttachment.
                        case FormType.ConcessionalProfessions:
                        case FormType.MaketEVD:
                        case FormType.PensionAssignment:
                        case FormType.SioZp:
                            schema.SetType(PFRDocumentType.SIoZP);
                            break;
                        case FormType.SIoVMR:
                            schema.SetType(PFRDocumentType.SIoVMR);
                            break;
                        case FormType.SIoRUN:
                            schema.SetType(PFRDocumentType.SIoRUN);
                            break;
                    }
                }
                FillEditorParams(schema);
                return schema;
            }
            if (reader.Name == SCHEMA_NON_CREATE_ELEMENT_Name)
            {
                var serializer = new XmlSerializer(typeof(ConfigurationSchemasSchemaNonCreate));
                var schema = (ConfigurationSchemasSchemaNonCreate)serializer.Deserialize(reader);
                // Non-create schemas are not linked to a reporting info. Their document type comes
                // from their own DocumentType string instead.
                schema.SetCanCreateByUser(false);
                schema.SetType(schema.DocumentType.FromStringValue<PFRDocumentType>());
                FillEditorParams(schema);
                return schema;
            }
            var nonCreateHtmlSerializer = new XmlSerializer(typeof(ConfigurationSchemasHtmlSchemaNonCreate));
            var nonCreateHtmlSchema = (ConfigurationSchemasHtmlSchemaNonCreate)nonCreateHtmlSerializer.Deserialize(reader);
            nonCreateHtmlSchema.SetCanCreateByUser(false);
            nonCreateHtmlSchema.SetType(nonCreateHtmlSchema.DocumentType.FromStringValue<PFRDocumentType>());
            FillEditorParams(nonCreateHtmlSchema);
            return nonCreateHtmlSchema;
        }

        protected override bool MoveToEntity(XmlReader reader)
        {
            // Advances until it is positioned on a start element with one of the four schema
            // names. Returning false at EOF tells the caller there are no more schemas.
            while (!reader.EOF && !(reader.NodeType == XmlNodeType.Element &&
                (reader.Name == SCHEMA_ELEMENT_Name  ||
                 reader.Name == SCHEMA_NON_CREATE_ELEMENT_Name ||
                 reader.Name == HTML_SCHEMA_ELEMENT_Name ||
                 reader.Name == HTML_SCHEMA_NON_CREATE_ELEMENT_Name)))
                reader.Read();
            return !reader.EOF;
        }

        protected override bool MoveToInfoEntity(XmlReader reader)
        {
            // Only element names present as keys in ReportingInfoProcessingConfig are treated as
            // reporting infos; all other nodes are skipped.
            while (!reader.EOF && !(reader.NodeType == XmlNodeType.Element && ReportingInfoProcessingConfig.Keys.Contains(reader.Name)))
                reader.Read();
            return !reader.EOF;
        }

        protected override void InitReader(XmlReader reader)
        {
            base.InitReader(reader);
            // Reads forward to the DefaultConfiguration node so the serializer below starts on
            // that element.
            while (!reader.EOF && reader.Name != "DefaultConfiguration")
                reader.Read();
            var serializer = new XmlSerializer(typeof(ConfigurationDefaultConfiguration));
            var defaultConf = (ConfigurationDefaultConfiguration)serializer.Deserialize(reader);
            _defaultNameCreator = defaultConf.NameCreator;
            _dafaultFormType = defaultConf.FormType;
        }

        protected override IPfrReportingInfo GetSingleReportingInfo(XmlReader reader)
        {
            // An element name with no entry in the map yields null rather than a reporting info.
            var processing = ReportingInfoProcessingConfig.GetValueWithKey(reader.Name);
            if (processing == null)
                return null;
            return processing(reader);
        }

        private IPfrReportingInfo GetSingleReportingByType<T>(XmlReader reader) where T : BaseReportingInfo
        {
            var serializer = new XmlSerializer(typeof(T));
            var value = (T)serializer.Deserialize(reader);
            // A reporting info that does not state its form type inherits the default from
            // DefaultConfiguration.
            if (value.FormType == FormType.Unknown)
                value.FormType = _dafaultFormType;
            // Each enum collection is turned into an array of names before it is handed to
            // GetTypes, GetSystems and GetOtherTaxes; a missing collection is passed as null.
            value.SetTaxTypes(GetTypes((value.TaxpayerTypes != null) ? value.TaxpayerTypes.Select(t => t.ToString()).ToArray() : null));
            value.SetTaxSystems(GetSystems((value.TaxSystems != null) ? value.TaxSystems.Select(t => t.ToString()).ToArray() : null));
            value.SetOtherTaxes(GetOtherTaxes((value.OtherTaxes != null) ? value.OtherTaxes.Select(t => t.ToString()).ToArray() : null));
            return value;
        }

        private IFormNameCreator ActivateNameCreator(string typeName)
        {
            // Instantiates the named type from the assembly of this object's runtime type, which
            // means a public parameterless constructor is required. Unwrap turns the returned
            // ObjectHandle into the instance.
            return (IFormNameCreator)Activator.CreateInstance(this.GetType().Assembly.FullName, typeName).Unwrap();
        }

        private void FillEditorParams(SchemaBase schema)
        {
            // A name creator set on the schema's editor takes precedence. Without an editor, or
            // with an empty name, the default name creator from DefaultConfiguration is used.
            var editor = schema.Editor;
            if (editor.IsNotNull())
            {
                if (!string.IsNullOrEmpty(editor.NameCreator))
                {
                    schema.NameCreator = ActivateNameCreator(editor.NameCreator);
                    return;
                }
            }
            schema.NameCreator = ActivateNameCreator(_defaultNameCreator);
        }

    }
}
