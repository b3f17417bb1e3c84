/*
 * Builds the sender, recipient, tax authority and basis-file details of a Файл, taking the sender
 * from a procuration or from searched parameters rather than from the source's СвПолуч. The source
 * XML from SourceDocumentStream is parsed once. When it contains СвПолДок, procuration bytes from
 * the environment choose the branch. If the bytes are present, they are parsed as a second XML
 * document and ПризОтпрУП becomes Item2. Otherwise the search service reads the authority and
 * representative values from the same source stream, and ПризОтпрУП becomes Item1. After that,
 * КодНО is taken from СвОтпрДок/ОтпрНО, and ИнфСообДок entries are matched against SourceFileName.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_UVNPDUS_1_918_01_05_01_01;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.ON_UVNPDUS_1_918_01_05_01_01
{
    public class ImpossibilityPresentationTransformFrom1184002 : ObjectiveDocumentTransform<Файл>
    {
        private ISearchParamEngineService _searchSvc;
        private string _fileName;

        public ImpossibilityPresentationTransformFrom1184002(IAutoCreationEnvironment env)
            : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
            _fileName = _environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string;
        }

        protected override Файл TransformObject(Файл entityObject)
        {
            // The stream is kept in a variable because it is passed to the search service again in
            // the branch without a procuration.
            var sourceStream = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as System.IO.Stream;
            using (var xmlReader = XmlReader.Create(sourceStream))
            {
                //если файл содержит СвПолДок
                var docSendSource = XElement.Load(xmlReader, LoadOptions.PreserveWhitespace);
                // Only the presence of СвПолДок is checked here; none of its content is read.
                if (docSendSource.Descendants(XName.Get("СвПолДок")).FirstOrDefault().IsNotNull())
                {
                    entityObject.Документ.СвОтпр = new ФайлДокументСвОтпр();
                    //чтение байт-контента графической доверенности
                    var procByteContent = _environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent) as byte[];
                    _environment.GetParam(AutoCreationEnvironmentParams.ProcurationService);
                    //Действует графическая. Чтение информации из графической доверенности
                    if (!procByteContent.IsNullEmpty())
                    {
                        // A procuration marks the sender as a representative before its content is
                        // examined, so Item2 is set whatever the procuration turns out to contain.
                        entityObject.Документ.СвОтпр.ПризОтпрУП = ФайлДокументСвОтпрПризОтпрУП.Item2;
                        // The procuration bytes are parsed as a separate XML document, independent
                        // of the source tree.
                        using (var procReader = XmlReader.Create(new System.IO.MemoryStream(procByteContent)))
                        {
                            var procContainer = XElement.Load(procReader, LoadOptions.PreserveWhitespace);
                            // СвОрг is looked for first, and СведФизЛ is read only when no СвОрг
                            // element exists anywhere in the procuration.
                            var orgInfo = procContainer.Descendants(XName.Get("СвОрг")).FirstOrDefault();
                            //если графическая доверенность от имени юридического лица
                            if (orgInfo.IsNotNull())
                            {
                                entityObject.Документ.СвОтпр.Item = new СвЮЛТип
                                {
                                    ИННЮЛ = orgInfo.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                                    КПП = orgInfo.Attribute(XName.Get("КПП")).With(a => a.Value),
                                    НаимОрг = orgInfo.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                                };
                            }
                            else
                            {
                                //если графическая доверенность от имени физ. лица
                                var personInfo = procContainer.Descendants(XName.Get("СведФизЛ")).FirstOrDefault();
                                // When the procuration has neither СвОрг nor СведФизЛ, Item stays
                                // unset even though ПризОтпрУП is already Item2.
                                if (personInfo.IsNotNull())
                                {
                                    // The name parts come from the procuration's own ФИО element;
                                    // when that element is absent, only ИННФЛ is filled.
                                    entityObject.Документ.СвОтпр.Item = new СвФЛТип
                                    {
                                        ИННФЛ = personInfo.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                                        ФИО = personInfo.Element(XName.Get("ФИО")).IsNotNull() ? new ФИОТип
                                        {
                                            Имя = personInfo.Element(XName.Get("ФИО"))
                                                .With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                            Фамилия = personInfo.Element(XName.Get("ФИО"))
                                                .With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                            Отчество = personInfo.Element(XName.Get("ФИО"))
                                                .With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value))
                                        } : null
                                    };
                                }
                            }
                        }
                    }
                    //если доверенности не существует
                    else
                    {
                        //нет графической доверенности для подписи
                        entityObject.Документ.СвОтпр.ПризОтпрУП = ФайлДокументСвОтпрПризОтпрУП.Item1;
                        // The ProcurationAuthority value found in the source stream is converted
                        // to text, and that text becomes the representative's ИНН below; if
                        // nothing comes back, no Item is set.
                        var isrepresent = _searchSvc.GetParamValue(sourceStream, TaxParamNames.ProcurationAuthority).With(a => a.ToString());
                        if (isrepresent != null)
                        {
                            // The value's length chooses the type. A 12-character value goes to
                            // СвФЛТип together with the representative's name parts, while a value
                            // of 10 characters or fewer goes to СвЮЛТип.
                            if (isrepresent.Length > 10)
                            {
                                entityObject.Документ.СвОтпр.Item = new СвФЛТип
                                {
                                    ИННФЛ = isrepresent.With(p => p.ToString()),
                                    ФИО = new ФИОТип
                                    {
                                        Имя = _searchSvc.GetParamValue(sourceStream, TaxParamNames.CompanyRepFirstName).With(a => a.ToString()),
                                        Фамилия = _searchSvc.GetParamValue(sourceStream, TaxParamNames.CompanyRepLastName).With(a => a.ToString()),
                                        Отчество = _searchSvc.GetParamValue(sourceStream, TaxParamNames.CompanyRepMidName).With(a => a.ToString())
                                    }
                                };
                            }
                            else
                            {
                                // КПП and the organisation name are each fetched by a separate
                                // search over the same source stream.
                                entityObject.Документ.СвОтпр.Item = new СвЮЛТип
                                {
                                    ИННЮЛ = isrepresent.With(p => p.ToString()),
                                    КПП = _searchSvc.GetParamValue(sourceStream, TaxParamNames.Kpp).With(a => a.ToString()),
                                    НаимОрг = _searchSvc.GetParamValue(sourceStream, TaxParamNames.CompanyRepOrgName).With(a => a.ToString())
                                };
                            }
                        }
                    }
                }

                //если файл содержит СведОтпрДок
                var docSource = docSendSource.Descendants(XName.Get("СвОтпрДок")).FirstOrDefault();
                if (docSource.IsNotNull())
                {
                    // The search is narrowed to the first ОтпрНО inside СвОтпрДок, and its КодНО
                    // is written to both СвПолуч and СвНО as separate objects.
                    docSource = docSource.Descendants(XName.Get("ОтпрНО")).FirstOrDefault();
                    entityObject.Документ.СвПолуч = new СвНОТип { КодНО = docSource.Attribute(XName.Get("КодНО")).With(a => a.Value) };
                    entityObject.Документ.СвНО = new СвНОТип { КодНО = docSource.Attribute(XName.Get("КодНО")).With(a => a.Value) };
                }

                //проверка файла требования на наличие информации о передаче
                var infoDocs = docSendSource.Descendants(XName.Get("ИнфСообДок"));
                if (infoDocs.IsNotNull())
                {
                    // Each child of every ИнфСообДок is tried, and its Parent is the ИнфСообДок
                    // that holds the date and number attributes.
                    foreach (var infoDoc in infoDocs.Elements())
                    {
                        // Both names lose their directory and extension before the case-sensitive
                        // comparison, so "REQ.xml" matches a child whose text is "REQ.zip".
                        if (infoDoc.IsNotNull() && System.IO.Path.GetFileNameWithoutExtension(_fileName) == System.IO.Path.GetFileNameWithoutExtension(infoDoc.Value))
                        {
                            // Документ.ИдФайлОсн must already exist on entityObject, because only
                            // its fields are set here. If several children match, the last match
                            // wins.
                            entityObject.Документ.ИдФайлОсн.ИмяФайлТреб = System.IO.Path.GetFileNameWithoutExtension(_fileName);
                            entityObject.Документ.ИдФайлОсн.ДатаТреб = infoDoc.Parent.Attribute(XName.Get("ДатаФайлДок")).With(a => a.Value);
                            entityObject.Документ.ИдФайлОсн.НомТреб = infoDoc.Parent.Attribute(XName.Get("НомФайлДок")).With(a => a.Value);
                        }
                    }
                }
            }
            // The instance passed in is returned, modified in place.
            return entityObject;
        }
    }
}
