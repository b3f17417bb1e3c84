/*
 * Loads form schemas and their reporting infos from an XML resource embedded in this assembly; the
 * base FormInfoRepositoryXml drives the read, and these overrides find and deserialize each
 * element. Reporting infos are looked up by identifier while schemas are read, so the infos cache
 * must be filled first, and InitReader must already have stored the default name-creator type.
 * Each schema is linked to its reporting info and given a name creator created by type name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.CalviNia.FormInfrastructure.Forms
{
    public interface ICalviNiaFormInfoRepository : IFormInfoRepository<ICalviNiaFormInfo, IBaseReportingInfo>
    {
        IEnumerable<IBaseReportingInfo> GetAllInfosForCreating();

        IEnumerable<IBaseReportingInfo> GetInfosForCompany(TaxpayerTypeEnum companyTaxpayerType);
    }

    public class CalviNiaFormInfoRepository : FormInfoRepositoryXml<ICalviNiaFormInfo, IBaseReportingInfo>,
        ICalviNiaFormInfoRepository
    {
        /// <summary>
        /// Type name read from DefaultConfiguration in InitReader, used when a schema's editor
        /// names no creator.
        /// </summary>
        protected string _defaultNameCreator;

        #region ctor

        public CalviNiaFormInfoRepository() {
        }

        public CalviNiaFormInfoRepository(Func<IEnumerable<IBaseReportingInfo>> getReportingInfosFunc, 
            Func<IEnumerable<ICalviNiaFormInfo>> getFormInfosFunc) : base(getReportingInfosFunc, getFormInfosFunc) {
        }

        #endregion

        public IEnumerable<IBaseReportingInfo> GetAllInfosForCreating() {
            // Several schema versions can share one cached info object, and Distinct collapses
            // those repeats; schemas with no matched info are dropped.
            return
                GetAll()
                    .Select(i => i.ReportingInfo)
                    .Where(i => i != null)
                    .Distinct();
        }

        public IEnumerable<IBaseReportingInfo> GetInfosForCompany(TaxpayerTypeEnum companyTaxpayerType) {
            // An info with an empty taxpayer-type list counts as valid for every company type.
            return GetAllInfosForCreating().Where(f => !f.TaxpayerTypes.Any() || f.TaxpayerTypes.Contains(companyTaxpayerType));
        }

        #region Overrides of FormInfoRepositoryXml<ICalviNiaFormInfo, IBaseReportingInfo>

        protected override Stream FormInfoXmlStream {
            get { return GetType().Assembly.GetManifestResourceStream("LANBEREL.CalviNia.FormInfrastructure.Forms.Configuration.schemas.xml"); }
        }

        protected override ICalviNiaFormInfo GetSingleFormInfo(XmlReader reader) {
            var xmlSerializer = new XmlSerializer(typeof(HtmlSchemas));
            var schema = (HtmlSchemas)xmlSerializer.Deserialize(reader);
            // Without a matching identifier the schema is returned with no reporting info and no
            // name creator.
            var reportingInfo = _reportingInfosCache.FirstOrDefault(i => i.Identifier == schema.ReportingInfo);
            if (reportingInfo != null) {
                schema.SetReportingInfo(reportingInfo);
                // A name creator is assigned only when the matched info has a label.
                if (!string.IsNullOrEmpty(reportingInfo.Label)) {
                    var editorType = schema.Editor;
                    if (editorType != null) {
                        // The editor's own creator type takes precedence over the configured
                        // default.
                        if (!string.IsNullOrEmpty(editorType.NameCreator))
                            schema.NameCreator = ActivateNameCreator(editorType.NameCreator);
                        else
                            schema.NameCreator = ActivateNameCreator(_defaultNameCreator);

                    }
                    else
                        schema.NameCreator = ActivateNameCreator(_defaultNameCreator);
                }
            }
            return schema;
        }

        protected override bool MoveToEntity(XmlReader reader) {
            // Skips to the next HtmlSchema start element; false means the document ended.
            while (!reader.EOF && (reader.NodeType != XmlNodeType.Element || reader.Name != "HtmlSchema"))
                reader.Read();
            return !reader.EOF;
        }

        protected override bool MoveToInfoEntity(XmlReader reader) {
            while (!reader.EOF && (reader.NodeType != XmlNodeType.Element || reader.Name != "ReportingInfo"))
                reader.Read();
            return !reader.EOF;
        }

        protected override void InitReader(XmlReader reader) {
            base.InitReader(reader);
            // Positions the reader on DefaultConfiguration so the serializer reads it as its root
            // element.
            while (!reader.EOF && reader.Name != "DefaultConfiguration") {
                reader.Read();
            }

            var xmlSerializer = new XmlSerializer(typeof(DefaultConfiguration));
            var configInfo = (DefaultConfiguration)xmlSerializer.Deserialize(reader);
            _defaultNameCreator = configInfo.NameCreator;
        }

        protected override IBaseReportingInfo GetSingleReportingInfo(XmlReader reader) {
            var xmlSerializer = new XmlSerializer(typeof(ReportingInfo));
            var reportingInfo = (ReportingInfo)xmlSerializer.Deserialize(reader);
            // Fills the list the TaxpayerTypes getter reads; without this call that getter would
            // throw on a null sequence.
            reportingInfo.SetTaxTypes(GetTypes(reportingInfo.TaxpayersTypes));
            return reportingInfo;
        }

        private IFormNameCreator ActivateNameCreator(string typeName) {
            // The name must be the full type name of a class in this assembly with a public
            // parameterless constructor implementing IFormNameCreator, such as
            // CalviNiaNameCreator; otherwise creation or the cast throws.
            return (IFormNameCreator)Activator.CreateInstance(typeof(CalviNiaFormInfoRepository).Assembly.FullName, typeName).Unwrap();
        }

        #endregion
    }
}
