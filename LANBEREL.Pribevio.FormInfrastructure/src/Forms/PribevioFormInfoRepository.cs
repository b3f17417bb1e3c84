/*
 * Loads form descriptions and their reporting infos from an XML resource embedded in this
 * assembly, with the repository base class driving the XmlReader through the overridden hooks.
 * InitReader skips to the DefaultConfiguration element and keeps its name-creator type name for
 * later forms. MoveToInfoEntity and GetSingleReportingInfo read ReportingInfo elements.
 * MoveToEntity and GetSingleFormInfo read the four schema element kinds, attaching a cached
 * reporting info with the same FormType and, where that info has a label, a name creator built by
 * reflection. Form readers only find a reporting info if the cache already holds it when the form
 * is read.
 */
namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    using Properties;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.XPath;
    using LANBEREL.FormInfrastructure;
    using LANBEREL.FormInfrastructure.Interfaces;
    using LANBEREL.Repository.Entities;
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Binds the XML base class to IPribevioFormInfo forms and IPribevioReportingInfo reporting
    /// infos.
    /// </summary>
    public class PribevioFormInfoRepository : FormInfoRepositoryXml<IPribevioFormInfo, IPribevioReportingInfo>, IPribevioFormInfoRepository
    {
        /// <summary>
        /// Creator type name from DefaultConfiguration, set in InitReader. It is the fallback when
        /// a form with a labelled reporting info has no editor, or its editor names no creator.
        /// </summary>
        private string _defaultNameCreator;
        public PribevioFormInfoRepository()
        {
        }

        public IEnumerable<IReportingInfo> GetAllInfosForCreating()
        {
            // Many forms share one cached reporting info instance. Distinct collapses them so each
            // reporting kind is listed once, under the default equality of the info type. Forms
            // users cannot create are left out, though they may carry a reporting info.
            return GetAll()
                .Where(f=>f.CanCreatedByUser && f.ReportingInfo != null)
                .Select(i=>i.ReportingInfo)
                .OfType<IReportingInfo>()
                .Distinct();
        }

        protected override Stream FormInfoXmlStream
        {
            // GetManifestResourceStream returns null when the resource name from settings is not
            // embedded in this assembly.
            get { return GetType().Assembly.GetManifestResourceStream(Settings.Default.SchemasResource); }
        }

        protected override IPribevioFormInfo GetSingleFormInfo(XmlReader reader)
        {
            // MoveToEntity leaves the reader on one of four element names, so the final else
            // branch handles SchemaNonCreate.
            if (reader.Name == "Schema")
            {
                var serializer = new XmlSerializer(typeof(ConfigurationSchemasSchema));
                var schema = (ConfigurationSchemasSchema)serializer.Deserialize(reader);
                // GetAllInfosForCreating filters on this flag, so only creatable forms offer their
                // reporting info there.
                schema.SetCanCreateByUser(true);
                // The first cached info with an equal FormType wins. With no match, the schema
                // gets neither a reporting info nor a name creator.
                var reportingInfo = _reportingInfosCache.FirstOrDefault(i => i.FormType == schema.FormType);
                if (reportingInfo != null)
                {
                    schema.SetReportingInfo(reportingInfo);
                    // A name creator is only assigned when the label is non-empty; otherwise
                    // NameCreator keeps whatever deserialization produced.
                    if (!string.IsNullOrEmpty(reportingInfo.Label))
                    {
                        var editor = schema.Editor;
                        if (editor.IsNotNull())
                        {
                            if (!string.IsNullOrEmpty(editor.NameCreator))
                            {
                                // The editor's own type name takes precedence. An editor naming
                                // creator type X gets an X instance, while an empty name falls
                                // back to _defaultNameCreator.
                                schema.NameCreator = ActivateNameCreator(editor.NameCreator);
                            }
                            else
                            {
                                schema.NameCreator = ActivateNameCreator(_defaultNameCreator);
                            }
                        }
                        else
                        {
                            schema.NameCreator = ActivateNameCreator(_defaultNameCreator);
                        }
                    }
                }
                return schema;
            }
            else if (reader.Name == "HtmlSchema")
            {
                var serializer = new XmlSerializer(typeof(HtmlSchema));
                var schema = (HtmlSchema)serializer.Deserialize(reader);
                // Same steps as the Schema branch, applied to the HtmlSchema type.
                schema.SetCanCreateByUser(true);
                var reportingInfo = _reportingInfosCache.FirstOrDefault(i => i.FormType == schema.FormType);
                if (reportingInfo != null)
                {
                    schema.SetReportingInfo(reportingInfo);
                    if (!string.IsNullOrEmpty(reportingInfo.Label))
                    {
                        var editor = schema.Editor;
                        if (editor.IsNotNull())
                        {
                            if (!string.IsNullOrEmpty(editor.NameCreator))
                            {
                                schema.NameCreator = ActivateNameCreator(editor.NameCreator);
                            }
                            else
                            {
                                schema.NameCreator = ActivateNameCreator(_defaultNameCreator);
                            }
                        }
                        else
                        {
                            schema.NameCreator = ActivateNameCreator(_defaultNameCreator);
                        }
                    }
                }
                return schema;
            }
            else if (reader.Name == "HtmlSchemaNonCreate")
            {
                var serializer = new XmlSerializer(typeof(HtmlSchemaNonCreate));
                var schema = (HtmlSchemaNonCreate)serializer.Deserialize(reader);
                // Gets the same lookup and creator choice, but is marked not creatable, so
                // GetAllInfosForCreating skips its reporting info.
                schema.SetCanCreateByUser(false);
                var reportingInfo = _reportingInfosCache.FirstOrDefault(i => i.FormType == schema.FormType);
                if (reportingInfo != null)
                {
                    schema.SetReportingInfo(reportingInfo);
                    if (!string.IsNullOrEmpty(reportingInfo.Label))
                    {
                        var editor = schema.Editor;
                        if (editor.IsNotNull())
                        {
                            if (!string.IsNullOrEmpty(editor.NameCreator))
                            {
                                schema.NameCreator = ActivateNameCreator(editor.NameCreator);
                            }
                            else
                            {
                                schema.NameCreator = ActivateNameCreator(_defaultNameCreator);
                            }
                        }
                        else
                        {
                            schema.NameCreator = ActivateNameCreator(_defaultNameCreator);
                        }
                    }
                }
                return schema;
            }
            else
            {
                var serializer = new XmlSerializer(typeof(ConfigurationSchemasSchemaNonCreate));
                // Non-creatable configuration schemas get no reporting info and no name creator.
                var schema = (ConfigurationSchemasSchemaNonCreate)serializer.Deserialize(reader);
                schema.SetCanCreateByUser(false);
                return schema;
            }
        }

        protected override bool MoveToEntity(XmlReader reader)
        {
            // Requires an element start, so end tags with these names are passed over. A reader
            // already on a match does not move. XmlSerializer.Deserialize consumes the whole
            // element, so the next call lands on the following form.
            while (!reader.EOF &&
                   (reader.NodeType != XmlNodeType.Element ||
                    (reader.Name != "Schema" && reader.Name != "SchemaNonCreate" && reader.Name != "HtmlSchema" && reader.Name != "HtmlSchemaNonCreate")))
            {
                reader.Read();
            }
            return !reader.EOF;
        }

        protected override bool MoveToInfoEntity(XmlReader reader)
        {
            // Works like MoveToEntity, but for ReportingInfo elements. A false result at end of
            // input ends the search.
            while (!reader.EOF &&
                  (reader.NodeType != XmlNodeType.Element ||
                    reader.Name != "ReportingInfo"))
            {
                reader.Read();
            }
            return !reader.EOF;
        }

        protected override void InitReader(XmlReader reader)
        {
            base.InitReader(reader);
            // The loop checks only the node name, not the node type, and stops on the first node
            // called DefaultConfiguration.
            while (!reader.EOF && reader.Name !="DefaultConfiguration")
            {
                reader.Read();
            }
            var serializer = new XmlSerializer(typeof(ConfigurationDefaultConfiguration));
            var defaultConfiguration = (ConfigurationDefaultConfiguration)serializer.Deserialize(reader);
            // Only the creator type name is kept from the default configuration.
            _defaultNameCreator = defaultConfiguration.NameCreator;
        }

        protected override IPribevioReportingInfo GetSingleReportingInfo(XmlReader reader)
        {
            var serializer = new XmlSerializer(typeof(ConfigurationReportingInfo));
            var reportingInfo = (ConfigurationReportingInfo)serializer.Deserialize(reader);
            // TaxpayerTypes and TaxSystems values are converted to their string forms before being
            // resolved. OtherTaxes is passed on as it is.
            reportingInfo.SetTaxTypes(GetTypes(reportingInfo.TaxpayerTypes.Select(t => t.ToString()).ToArray()));
            reportingInfo.SetTaxSystems(GetSystems(reportingInfo.TaxSystems.Select(t => t.ToString()).ToArray()));
            reportingInfo.SetOtherTaxes(GetOtherTaxes(reportingInfo.OtherTaxes));
            return reportingInfo;
        }

        private IFormNameCreator ActivateNameCreator(string typeName)
        {
            // Activator.CreateInstance(assemblyName, typeName) looks the type up in this assembly
            // and needs a public parameterless constructor. The returned ObjectHandle is unwrapped
            // and cast, so a type that does not implement IFormNameCreator throws
            // InvalidCastException. A null or unknown type name makes the call throw.
            return (IFormNameCreator)Activator.CreateInstance(typeof(PribevioFormInfoRepository).Assembly.FullName, typeName).Unwrap();
        }
    }
}
