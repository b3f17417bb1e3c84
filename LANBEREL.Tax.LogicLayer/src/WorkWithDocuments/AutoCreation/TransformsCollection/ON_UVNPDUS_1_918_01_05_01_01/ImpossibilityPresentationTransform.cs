/*
 * Fills the sender, recipient, tax authority and basis-file details of an outgoing Файл from the
 * source demand XML in the environment's SourceDocumentStream. The source is parsed once, and then
 * three independent passes copy data into it. The source's СвПолуч becomes the reply's СвОтпр. The
 * source's СвОтпр supplies КодНО for both СвПолуч and СвНО. ИнфСообДок entries are matched against
 * SourceFileName to fill ИдФайлОсн. When a part is missing from the source, the matching
 * properties of entityObject are left as they were.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_UVNPDUS_1_918_01_05_01_01;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.ON_UVNPDUS_1_918_01_05_01_01
{
    public class ImpossibilityPresentationTransform : ObjectiveDocumentTransform<Файл>
    {
        private ISearchParamEngineService _searchSvc;
        private string _fileName;
                
        public ImpossibilityPresentationTransform(IAutoCreationEnvironment env)
            : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
            // This is the source file's name; with its directory and extension removed, it
            // identifies the matching ИнфСообДок entry.
            _fileName = _environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string;
        }

        protected override Файл TransformObject(Файл entityObject)
        {
            // The reader is disposed at the end of the block, but with default settings XmlReader
            // does not close the stream it was created from.
            using (var xmlReader = XmlReader.Create(_environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as System.IO.Stream))
            {
                var xContainer = XElement.Load(xmlReader, LoadOptions.PreserveWhitespace);
                //если файл требования содержит информацию о представителе
                var docSource = xContainer.Descendants(XName.Get("СвПолуч")).FirstOrDefault();
                if (docSource.IsNotNull())
                {
                    // A new СвОтпр replaces any sender data already on entityObject, but only when
                    // the source has СвПолуч.
                    entityObject.Документ.СвОтпр = new ФайлДокументСвОтпр();

                    string isReprInfo = null;

                    // An explicit SenderIsRep flag in the environment takes priority over the
                    // source: true gives "2" and false gives "1".
                    if (_environment.Contains(AutoCreationEnvironmentParams.SenderIsRep))
                    {
                        isReprInfo = (bool)_environment.GetParam(AutoCreationEnvironmentParams.SenderIsRep)
                            ? "2"
                            : "1";
                    }
                    else
                    {
                        // Without the flag, the value of the ПризОтпрУП attribute on the source's
                        // СвПолуч is used.
                        isReprInfo = docSource.Attribute(XName.Get("ПризОтпрУП")).With(a => a.Value);
                    }

                    // Only "2" maps to Item2; "1", any other text and a missing value all give
                    // Item1.
                    entityObject.Документ.СвОтпр.ПризОтпрУП = isReprInfo == "2"
                        ? ФайлДокументСвОтпрПризОтпрУП.Item2
                        : ФайлДокументСвОтпрПризОтпрУП.Item1;

                    //если в требовании есть информация об иол физ. лице
                    var iolPerson = docSource.Descendants(XName.Get("ПолучФЛ")).FirstOrDefault();
                    if (iolPerson.IsNotNull())
                    {
                        // The name parts come only from the attributes of the ФИО element; when
                        // ФИО is absent, the name stays null but ИННФЛ is still filled.
                        entityObject.Документ.СвОтпр.Item = new СвФЛТип
                        {
                            ИННФЛ = iolPerson.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                            ФИО = iolPerson.Element(XName.Get("ФИО")).IsNotNull() ? new ФИОТип
                            {
                                Имя = iolPerson.Element(XName.Get("ФИО"))
                                    .With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                Фамилия = iolPerson.Element(XName.Get("ФИО"))
                                    .With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                Отчество = iolPerson.Element(XName.Get("ФИО"))
                                    .With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value))
                            } : null
                        };
                    }
                    //если в источнике указана инфо об иол юр. лице
                    var iolOrg = docSource.Descendants(XName.Get("ПолучЮЛ")).FirstOrDefault();
                    // This is checked after the person branch, so when both ПолучФЛ and ПолучЮЛ
                    // are present, the legal entity data overwrites Item.
                    if (iolOrg.IsNotNull())
                    {
                        entityObject.Документ.СвОтпр.Item = new СвЮЛТип
                        {
                            ИННЮЛ = iolOrg.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                            КПП = iolOrg.Attribute(XName.Get("КПП")).With(a => a.Value),
                            НаимОрг = iolOrg.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                        };
                    }                                                            
                }


                //проверка файла требования на наличие информации о передаче
                docSource = xContainer.Descendants(XName.Get("СвОтпр")).FirstOrDefault();
                if (docSource.IsNotNull())
                {
                    // The КодНО of the source's first СвОтпр goes to both the reply's recipient
                    // and its tax authority, as two separate СвНОТип objects.
                    entityObject.Документ.СвПолуч = new СвНОТип { КодНО = docSource.Attribute(XName.Get("КодНО")).With(a => a.Value) };
                    entityObject.Документ.СвНО = new СвНОТип { КодНО = docSource.Attribute(XName.Get("КодНО")).With(a => a.Value) };
                }               

                //проверка файла требования на наличие информации о передаче
                var infoDocs = xContainer.Descendants(XName.Get("ИнфСообДок"));
                if (infoDocs.IsNotNull())
                {
                    // Elements() yields the child elements of every ИнфСообДок found; each child's
                    // Parent is its ИнфСообДок, which carries the date and number attributes.
                    foreach (var infoDoc in infoDocs.Elements())
                    {
                        // Names are compared without directory or extension, so a source file
                        // "REQ.xml" matches a child whose text is "REQ.zip"; the string comparison
                        // is case-sensitive.
                        if (infoDoc.IsNotNull() && System.IO.Path.GetFileNameWithoutExtension(_fileName) == System.IO.Path.GetFileNameWithoutExtension(infoDoc.Value))
                        {
                            // ИдФайлОсн is not created here, so it must already exist on
                            // entityObject. If several children match, the last match's date and
                            // number remain.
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
