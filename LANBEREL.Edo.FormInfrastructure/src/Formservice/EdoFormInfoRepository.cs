/*
 * Reads form descriptions and reporting infos from an XML document embedded as an assembly
 * resource, and turns each Schema or HtmlSchema element into a form object. InitReader first
 * deserializes a DefaultConfiguration element and keeps its check strategy and name-creator type
 * in two fields. FillEditorParams then applies these defaults to every form whose editor section
 * leaves them unset. MoveToEntity and MoveToInfoEntity place the reader on the next form or
 * ReportingInfo element, and the Get methods deserialize the element found there. Each form is
 * linked to the cached reporting info whose Identifier equals the form's ReportingInfo value.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.Edo.FormInfrastructure.Enums;
using LANBEREL.Edo.FormInfrastructure.Forms.Configuration;
using LANBEREL.Edo.FormInfrastructure.Properties;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.FormInfrastructure.Formservice
{
    /// <summary>
    ///     Репозиторий данных о формах ЭОК.
    /// </summary>
    public class EdoFormInfoRepository :
        FormInfoRepositoryXml<IFormInfo, IEdoReportingInfo>, IEdoFormInfoRepository
    {
        /// <summary>
        /// Type name of the name creator used when a form's editor section names none. Only
        /// InitReader sets it and FillEditorParams reads it, so InitReader must run before any form
        /// is read.
        /// </summary>
        private string _defaultNameCreator;
        /// <summary>
        /// Check strategy applied to forms whose editor gives no explicit strategy; like the
        /// name-creator default, it is set in InitReader.
        /// </summary>
        private CheckStrategyType _defaultCheckStrategy;

        #region Properties

        /// <summary>
        ///     Поток источника данных XML.
        /// </summary>
        protected override Stream FormInfoXmlStream
        {
            // Each read opens a new stream on the resource named in settings;
            // GetManifestResourceStream returns null when no resource has that name.
            get { return GetType().Assembly.GetManifestResourceStream(Settings.Default.SchemasResource); }
        }

        /// <summary>
        /// Считывает информацию о форме по прочитанному узлу.
        /// </summary>
        /// <param name="reader">XML reader.</param>
        /// <returns>Информация о форме.</returns>
        protected override IFormInfo GetSingleFormInfo(XmlReader reader)
        {
            // MoveToEntity stops only on a Schema or HtmlSchema element, so any name other than
            // Schema is handled as an HtmlSchema below.
            if (reader.Name == "Schema")
            {
                var formSchema = new XmlSerializer(typeof(SchemasSchema));

                var schema = (SchemasSchema)formSchema.Deserialize(reader);

                // Takes the first cached reporting info whose Identifier equals the form's
                // ReportingInfo. With no match the form gets no reporting info and no Knd value,
                // but it still gets editor parameters.
                var reportingInfo =
                    _reportingInfosCache.FirstOrDefault(i => i.Identifier == schema.ReportingInfo);

                if (reportingInfo != null)
                {
                    // Knd is set to the same Identifier that was matched.
                    schema.SetReportingInfo(reportingInfo);
                    schema.SetKnd(reportingInfo.Identifier);
                }

                FillEditorParams(schema);
                return schema;
            }

            // HtmlSchema branch: the same lookup and filling as above, with only the deserialized
            // type changed.
            var formSchemaHtmlEditor = new XmlSerializer(typeof(SchemasHtmlSchema));

            var htmlSchema = (SchemasHtmlSchema)formSchemaHtmlEditor.Deserialize(reader);

            var reportingHtmlSchemaInfo =
                _reportingInfosCache.FirstOrDefault(i => i.Identifier == htmlSchema.ReportingInfo);

            if (reportingHtmlSchemaInfo != null)
            {
                htmlSchema.SetReportingInfo(reportingHtmlSchemaInfo);
                htmlSchema.SetKnd(reportingHtmlSchemaInfo.Identifier);
            }

            FillEditorParams(htmlSchema);
            return htmlSchema;
        }

        /// <summary>
        /// Переход к узлу описывающему форму.
        /// </summary>
        /// <param name="reader">XML reader.</param>
        /// <returns></returns>
        protected override bool MoveToEntity(XmlReader reader)
        {
            // Skips every node that is not a Schema or HtmlSchema element. If the reader already
            // stands on one, the method returns true without reading, so the caller must consume
            // that element (deserializing it does) or the next call finds the same node again.
            while (!reader.EOF
                   && (reader.NodeType != XmlNodeType.Element || (reader.Name != "Schema" && reader.Name != "HtmlSchema")))
            {
                reader.Read();
            }

            // Reaching the end of the document means there are no more forms.
            if (!reader.EOF)
            {
                return true;
            }
            return false;
        }

        protected override bool MoveToInfoEntity(XmlReader reader)
        {
            // The same scan as MoveToEntity, but for ReportingInfo elements; it returns false at
            // the end of the document.
            while (!reader.EOF && (reader.NodeType != XmlNodeType.Element || reader.Name != "ReportingInfo"))
            {
                reader.Read();
            }

            if (!reader.EOF)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Инициализация XML reader-а для считывания информации.
        /// </summary>
        /// <param name="reader">XML reader.</param>
        protected override void InitReader(XmlReader reader)
        {
            // The base initialization runs first, then the reader moves on to the defaults.
            base.InitReader(reader);
            // Stops on the first node named DefaultConfiguration without checking the node type.
            // If there is no such node, the reader ends at EOF and the deserialization below
            // fails.
            while (!reader.EOF && reader.Name != "DefaultConfiguration")
            {
                reader.Read();
            }
            var formDefaultConfigurationSchema = new XmlSerializer(typeof(DefaultConfiguration));
            var defaultConfiguration = (DefaultConfiguration)formDefaultConfigurationSchema.Deserialize(reader);
            // These defaults are read once per reader and used for every form read afterwards.
            _defaultCheckStrategy = defaultConfiguration.CheckStrategy;
            _defaultNameCreator = defaultConfiguration.NameCreator;
        }

        /// <summary>
        /// Активация генератора имен.
        /// </summary>
        /// <param name="typeName">Название типа класса генератора имен.</param>
        private LANBEREL.FormInfrastructure.Interfaces.IFormNameCreator ActivateNameCreator(string typeName)
        {
            // Creates the named type from this assembly through its public parameterless
            // constructor and unwraps the returned handle, making a new instance for each form. A
            // name not found in this assembly, or a type that does not implement IFormNameCreator,
            // makes this throw.
            return (LANBEREL.FormInfrastructure.Interfaces.IFormNameCreator)Activator.CreateInstance(typeof(EdoFormInfoRepository).Assembly.FullName, typeName).Unwrap();
        }

        /// <summary>
        /// Заполнение параметров редактора формы.
        /// </summary>
        /// <param name="schema">Описание формы XML документа.</param>
        private void FillEditorParams(SchemasBase schema)
        {
            // With no editor section, both defaults apply.
            EditorType editor = schema.Editor;
            if (editor.IsNotNull())
            {
                // An explicit TalmetraStrategy in the editor overrides the default check strategy.
                if (editor.TalmetraStrategySpecified)
                    schema.SetCheckStrategy(editor.TalmetraStrategy);
                else
                    schema.SetCheckStrategy(_defaultCheckStrategy);
                // An explicit NameCreator in the editor wins; a null one falls back to the default
                // type name.
                schema.SetNameCreator(ActivateNameCreator(editor.NameCreator ?? _defaultNameCreator));
            }
            else
            {
                schema.SetCheckStrategy(_defaultCheckStrategy);
                schema.SetNameCreator(ActivateNameCreator(_defaultNameCreator));
            }
        }

        #endregion

        /// <summary>
        /// Считывает информацию об источнике данных для формирования сообщения по прочитанному узлу.
        /// </summary>
        /// <param name="reader">XML reader.</param>
        /// <returns>Информация об источнике данных для формирования сообщения.</returns>
        protected override IEdoReportingInfo GetSingleReportingInfo(XmlReader reader)
        {
            // Called with the reader on a ReportingInfo element, as positioned by
            // MoveToInfoEntity.
            var reportingSchema = new XmlSerializer(typeof(ReportingInfo));
            return (ReportingInfo)reportingSchema.Deserialize(reader);
        }
    }
}
