/*
 * Fills the request-file identification block of an already built form from the source XML. Every
 * child element of each ИнфСообДок is compared with the source file name, and on a match the
 * required file name, date and number are copied into Документ.ИдФайлОсн. The file name is
 * captured once in the constructor, while the source stream is fetched from the environment on
 * each call.
 */
namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.ON_UVNPDUS_1_918_01_05_02_01
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.FormInfrastructure.SearchParamEngine;
    using Schema = Tax.FormInfrastructure.XmlRepresentation.ON_UVNPDUS_1_918_01_05_02_01;
    using SystemPath = System.IO.Path;

    /// <summary>
    /// Трансформация формы УВНП. Специфические изменения.
    /// </summary>
    public class ImpossibilityPresentationTransform : ObjectiveDocumentTransform<Schema.Файл>
    {
        private ISearchParamEngineService _searchSvc;

        /// <summary>
        /// Source file name read from the environment at construction; its extension-less form is
        /// both the match key and the value written to ИмяФайлТреб.
        /// </summary>
        private string _fileName;

        public ImpossibilityPresentationTransform(IAutoCreationEnvironment env)
            : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
            _fileName = _environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string;
        }

        protected override Schema.Файл TransformObject(Schema.Файл entityObject)
        {
            using (XmlReader xml = XmlReader.Create(_environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream))
            {
                var items = XElement.Load(xml, LoadOptions.PreserveWhitespace).Descendants(XName.Get("ИнфСообДок"));

                if (items.IsNotNull())
                {
                    foreach (var d in items.Elements())
                    {
                        // Directories and extensions are ignored on both sides, so
                        // "C:\in\REQ_1.xml" matches an element whose text is "REQ_1.pdf"; when
                        // several elements match, the last one's values remain.
                        if (d.IsNotNull() && SystemPath.GetFileNameWithoutExtension(_fileName) == SystemPath.GetFileNameWithoutExtension(d.Value))
                        {
                            entityObject.Документ.ИдФайлОсн.ИмяФайлТреб = SystemPath.GetFileNameWithoutExtension(_fileName);
                            // Date and number come from the matched element's parent, the
                            // ИнфСообДок element itself.
                            entityObject.Документ.ИдФайлОсн.ДатаТреб = d.Parent.Attribute(XName.Get("ДатаФайлДок")).With(a => a.Value);
                            entityObject.Документ.ИдФайлОсн.НомТреб = d.Parent.Attribute(XName.Get("НомФайлДок")).With(a => a.Value);
                        }
                    }
                }
            }

            return entityObject;
        }
    }
}
