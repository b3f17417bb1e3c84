/*
 * Loads form schemas and their reporting infos from an XML resource embedded in this assembly,
 * through the XmlSerializer-based hooks of FormInfoRepositoryXml. InitReader first deserializes
 * the DefaultConfiguration element and keeps its name creator type name in _defaultNameCreator.
 * GetSingleReportingInfo deserializes each ReportingInfo element and attaches its taxpayer types.
 * GetSingleFormInfo links each HtmlSchema to the cached reporting info whose Identifier matches,
 * so _reportingInfosCache must already be filled when schemas are read. It also instantiates the
 * schema's name creator by reflection. The public queries then work on the reporting infos of the
 * loaded schemas.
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
using LANBEREL.Talrefen.FormInfrastructure.Forms;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Talrefen.FormInfrastructure.Forms
{
    /// <summary>
    /// Класс-репозиторий экземпляров форм, хранимых в файле-ресурсе
    /// </summary>
    public class TalrefenFormInfoRepository : FormInfoRepositoryXml<ITalrefenFormInfo, IBaseReportingInfo>,
        ITalrefenFormInfoRepository
    {
        /// <summary>
        /// Имя класса-генератора имени печатной формы по умолчанию
        /// </summary>
        protected string _defaultNameCreator;

        public TalrefenFormInfoRepository() { }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="getReportingInfosFunc">Функция для получения перечня экземпляров <see cref="IBaseReportingInfo"/>, которые потом могут быть использованы для создания экземпляров постовых форм, которые из них были получены </param>
        /// <param name="getFormInfosFunc">Функция полчения экземпляров постовых форм</param>
        public TalrefenFormInfoRepository(Func<IEnumerable<IBaseReportingInfo>> getReportingInfosFunc, Func<IEnumerable<ITalrefenFormInfo>> getFormInfosFunc) : base(getReportingInfosFunc, getFormInfosFunc){ }

        /// <summary>
        /// Получить перечень метаданных всех печатных форм.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IBaseReportingInfo> GetAllInfosForCreating()
        {
            // Schemas whose ReportingInfo attribute matched no cached info keep a null info and
            // are dropped here. Distinct collapses several schemas, such as different versions,
            // that were linked to the same cached reporting info object.
            return GetAll().Select(i => i.ReportingInfo).Where(i => i != null).Distinct();
        }

        /// <summary>
        /// Получить информацию обо всех формах, доступных с учётом типа плательщика
        /// </summary>
        /// <param name="companyTaxpayerType">Тип плательщика</param>
        /// <returns></returns>
        public IEnumerable<IBaseReportingInfo> GetInfosForCompany(TaxpayerTypeEnum companyTaxpayerType)
        {
            // An info with an empty TaxpayerTypes list is offered to every taxpayer type;
            // otherwise the company's type must be in the list. For example, an info limited to
            // one type is left out for a company of any other type. The query is deferred, so it
            // re-reads GetAll on each enumeration.
            var applequateFormInfos = GetAllInfosForCreating()
                .Where (f => !f.TaxpayerTypes.Any () || f.TaxpayerTypes.Contains (companyTaxpayerType));

            return applequateFormInfos;
        }

        #region AFormInfoRepository overrides

        /// <summary>
        /// Возвращает Stream с хранимой информацией о формах
        /// </summary>
        /// <returns>Поток с информацией о формах</returns>
        protected override Stream FormInfoXmlStream
        {
            // GetManifestResourceStream returns null if no resource has this exact name, so
            // renaming the XML file or the namespace breaks loading.
            get { return GetType().Assembly.GetManifestResourceStream("LANBEREL.Talrefen.FormInfrastructure.Forms.Configuration.schemas.xml"); }
        }

        protected override ITalrefenFormInfo GetSingleFormInfo(XmlReader reader)
        {
            var xs = new XmlSerializer(typeof(HtmlSchemas));
            var schema = (HtmlSchemas)xs.Deserialize(reader);
            // The schema's ReportingInfo attribute is compared with Identifier, which is the
            // FormCode of the reporting info. With no match, the schema is returned with no
            // reporting info and no name creator.
            var reportingInfo = _reportingInfosCache.FirstOrDefault(i => i.Identifier == schema.ReportingInfo);
            if (reportingInfo != null)
            {
                schema.SetReportingInfo(reportingInfo);
                // A name creator is assigned only when the matched info has a non-empty Label;
                // otherwise NameCreator stays null.
                if (!string.IsNullOrEmpty(reportingInfo.Label))
                {
                    var ed = schema.Editor;
                    if (ed != null)
                    {
                        // A NameCreator attribute on the schema's Editor element overrides the
                        // default from DefaultConfiguration.
                        if (!string.IsNullOrEmpty(ed.NameCreator))
                        {
                            schema.NameCreator = ActivateNameCreator(ed.NameCreator);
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

        /// <summary>
        /// Позиционирует reader на элементе с формой
        /// </summary>
        protected override bool MoveToEntity(XmlReader reader)
        {
            // Skips nodes until the start of an element whose qualified name is exactly
            // HtmlSchema, because a prefixed name would not match. It returns false once the
            // reader reaches the end of the document.
            while (!reader.EOF && (reader.NodeType != XmlNodeType.Element || !reader.Name.Equals("HtmlSchema")))
            {
                reader.Read();
            }
            return !reader.EOF;
        }

        /// <summary>
        /// Позиционирует reader на элементе с формой
        /// </summary>
        protected override bool MoveToInfoEntity(XmlReader reader)
        {
            // Same scan as MoveToEntity, but for ReportingInfo elements.
            while (!reader.EOF && (reader.NodeType != XmlNodeType.Element || !reader.Name.Equals("ReportingInfo")))
            {
                reader.Read();
            }
            return !reader.EOF;
        }

        protected override void InitReader(XmlReader reader)
        {
            base.InitReader(reader);
            // The loop stops at the first node named DefaultConfiguration. If there is none, the
            // reader ends at EOF and the deserialization below fails.
            while (!reader.EOF && reader.Name != "DefaultConfiguration")
                reader.Read();
            var xs = new XmlSerializer(typeof(DefaultConfiguration));
            var defaultConf = (DefaultConfiguration)xs.Deserialize(reader);
            // Kept as the fallback type name that GetSingleFormInfo uses for schemas without their
            // own Editor NameCreator.
            _defaultNameCreator = defaultConf.NameCreator;
        }

        protected override IBaseReportingInfo GetSingleReportingInfo(XmlReader reader)
        {
            var xs = new XmlSerializer(typeof (ReportingInfo));
            var ri = (ReportingInfo) xs.Deserialize(reader);
            // The raw TaxpayerType strings from the XML are converted by GetTypes and stored, so
            // the IBaseReportingInfo.TaxpayerTypes getter can return them.
            ri.SetTaxTypes(GetTypes(ri.TaxpayersTypes));
            return ri;
        }
        #endregion AFormInfoRepository overrides

        private IFormNameCreator ActivateNameCreator(string typeName)
        {
            // The type is created by its full name from this repository's own assembly using its
            // parameterless constructor. A null name throws ArgumentNullException, and a type that
            // does not implement IFormNameCreator fails the cast.
            return (IFormNameCreator) Activator
                .CreateInstance(typeof (TalrefenFormInfoRepository).Assembly.FullName, typeName).Unwrap();
        }
    }
}
