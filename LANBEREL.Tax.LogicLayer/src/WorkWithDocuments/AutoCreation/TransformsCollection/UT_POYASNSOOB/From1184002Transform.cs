/*
 * Adds signer, tax-authority code and delivery method to a prepared form. The signer kind depends
 * on whether the environment holds non-empty procuration bytes: if so, the procuration XML is
 * parsed to describe the representative's document, otherwise the signer is marked as the other
 * kind. The signer's full name is split from a space-separated string, and the tax-authority code
 * is looked up through the search service on the source stream. The stream position captured at
 * the start is restored before returning.
 */
namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.UT_POYASNSOOB
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using LANBEREL.FormInfrastructure.SearchParamEngine;
    using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.UT_POYASNSOOB_1_788_00_05_01_01;
    using LANBEREL.Utility.Extensions;
    using Schema = Tax.FormInfrastructure.XmlRepresentation.UT_POYASNSOOB_1_788_00_05_01_01;
    using SystemPath = System.IO.Path;

    /// <summary>
    /// Трансформация формы 1184002. Специфические изменения.
    /// </summary>
    public class From1184002Transform : ObjectiveDocumentTransform<Schema.Файл>
    {
        private ISearchParamEngineService _searchSvc;

        public From1184002Transform(IAutoCreationEnvironment env)
            : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
        }

        protected override Schema.Файл TransformObject(Schema.Файл entityObject)
        {
            var source = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream;
            // Saved so the stream can be put back where it was after the search service has read
            // it.
            var pos = source.Position;

            // Any signer already on the form is replaced, so every signer field comes only from
            // this method.
            entityObject.Документ.Подписант = new Schema.ФайлДокументПодписант();

            // Contains is checked first, so GetParam is only reached when the key exists; an empty
            // byte array (Length 0) takes the else branch as if no procuration were given.
            if (_environment.Contains(AutoCreationEnvironmentParams.ProcurationContent) && (_environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent) as byte[]).Length > default(Int32))
            {
                entityObject.Документ.Подписант.ПрПодп = Schema.ФайлДокументПодписантПрПодп.Item1;

                // подписант
                using (var ms = new MemoryStream((byte[])_environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent)))
                {
                    using (var docXml = XmlReader.Create(ms))
                    {
                        // Only the first УчСвДов element anywhere in the procuration is used; if
                        // there is none, СвПред stays unset.
                        var ucSvDov = XElement.Load(docXml, LoadOptions.PreserveWhitespace).Descendants(XName.Get("УчСвДов")).FirstOrDefault();

                        if (ucSvDov.IsNotNull())
                        {
                            var nomDover = ucSvDov.Attribute(XName.Get("НомДовер")).With(a => a.Value);
                            var dataNach = ucSvDov.Attribute(XName.Get("ДатаНач")).With(a => a.Value);

                            // For НомДовер "15" and ДатаНач "D", the document name becomes
                            // "Доверенность №15 от D".
                            entityObject.Документ.Подписант.СвПред = new Schema.ФайлДокументПодписантСвПред
                            {
                                НаимДок = string.Format("Доверенность №{0} от {1}", nomDover, dataNach)
                            };
                        }
                    }
                }
            }
            else
            {
                entityObject.Документ.Подписант.ПрПодп = Schema.ФайлДокументПодписантПрПодп.Item0;
            }

            if (_environment.Contains(AutoCreationEnvironmentParams.SignerFIO))
            {
                // The name is split on single spaces: "Ivanov Ivan Petrovich" fills all three
                // parts, "Ivanov Ivan" leaves Отчество null, and any words after the third are
                // dropped.
                var fio = (_environment.GetParam(AutoCreationEnvironmentParams.SignerFIO) as string).Split(' ');

                entityObject.Документ.Подписант.ФИО = new Schema.ФИОТип
                {
                    Фамилия = fio.Length > 0 ? fio[0] : null,
                    Имя = fio.Length > 1 ? fio[1] : null,
                    Отчество = fio.Length > 2 ? fio[2] : null
                };
            }

            // код НО
            entityObject.Документ.КодНО = _searchSvc.GetParamValue(source, TaxParamNames.TaxOrganCode)?.ToString();
            // способ отправки
            entityObject.Документ.СпособИнф = Schema.ФайлДокументСпособИнф.Item2;

            source.Position = pos;

            return entityObject;
        }

        private string GetParam(Stream dataSource, TaxParamNames paramName)
        {
            return (_searchSvc.GetParamValue(dataSource, paramName) as string)
                .With(s => { return !s.IsNullEmpty() ? s : null; });
        }
    }
}
