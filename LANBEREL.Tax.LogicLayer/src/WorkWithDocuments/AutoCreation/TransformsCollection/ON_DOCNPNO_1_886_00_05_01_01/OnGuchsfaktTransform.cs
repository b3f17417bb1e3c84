/*
 * Fills a reply document's header from an incoming XML file, modifying the entity object in place
 * and returning it. The source stream and the dictionary service come from the auto-creation
 * environment on each call. The root `ИдФайл` attribute is parsed as a file name to get the target
 * tax authority code, and its name is looked up in the SONO.xml dictionary. The first `СвНП`
 * element then supplies the sender and taxpayer, either as an individual (`СведИП`) or as a legal
 * entity (`СведЮЛ`), with the legal entity written last.
 */
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01;

using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using LANBEREL.FormInfrastructure.SearchParamEngine;

using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Repository.FileNames;

using Файл = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.Файл;
using ФайлДокументДокПредстНО = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ФайлДокументДокПредстНО;
using ФайлДокументДокПредстНОЖурнал = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ФайлДокументДокПредстНОЖурнал;
using СвФЛТип = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.СвФЛТип;
using СвЮЛТип = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.СвЮЛТип;
using ОтпрПолТип = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ОтпрПолТип;
using ФайлДокументСвНП = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ФайлДокументСвНП;
using ОтпрПолТипОтпрНО = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ОтпрПолТипОтпрНО;
using ФИОТип = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ФИОТип;

using LANBEREL.DictionaryRepository;

using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.ON_DOCNPNO_1_886_00_05_01_01
{
    public class OnGuchsfaktTransform : ObjectiveDocumentTransform<Файл>
    {
        private ISearchParamEngineService _searchSvc;

        /// <summary>
        /// Takes the search service from the environment; the `as` cast leaves the field null if
        /// the parameter holds some other type.
        /// </summary>
        public OnGuchsfaktTransform(IAutoCreationEnvironment env)
            : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
        }

        protected override Файл TransformObject(Файл entityObject)
        {
            // Both values are read from the environment on each call, so the stream must be
            // positioned at the start of the source XML when this runs.
            System.IO.Stream stream = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as System.IO.Stream;
            ISerializableDictionaryService dictionary = _environment.GetParam(AutoCreationEnvironmentParams.DictionaryService) as ISerializableDictionaryService;

            using (XmlReader xmlReader = XmlReader.Create(stream))
            {
                // Loads the whole source document into memory, keeping whitespace, so the rest of
                // the method can query it freely.
                XElement doc = XElement.Load(xmlReader, LoadOptions.PreserveWhitespace);

                // Ensures the document item exists so the journal marker below can be set on it,
                // whether or not the file name attribute is present.
                if (entityObject.Документ.Item == null)
                    entityObject.Документ.Item = new ФайлДокументДокПредстНО();
                (entityObject.Документ.Item as ФайлДокументДокПредстНО).Item = ФайлДокументДокПредстНОЖурнал.ВответНаФайл; 
                // When the root has no `ИдФайл` attribute, or it fails to parse, the recipient
                // block is left as it was on the incoming object.
                XAttribute fileName = doc.Attribute("ИдФайл");
                if (fileName.IsNotNull())
                {
                    // The attribute value is passed with ".xml" appended, so it is parsed as a
                    // full file name; a null result skips the recipient block.
                    OnGuchsfaktFileName parsedFileName = OnGuchsfaktFileName.TryParse(fileName.Value + ".xml");
                    if (parsedFileName.IsNotNull())
                    {
                        entityObject.Документ.СвПолДок = new ОтпрПолТип();

                        // Pads the parsed code to four digits, so a numeric code of 77 becomes
                        // "0077", and that string is used both as КодНО and as the dictionary key.
                        string taxCode = parsedFileName.TargetTaxCode.ToString("0000");

                        // The name lookup ignores case and uses the first matching key; if
                        // SONO.xml is not found or no key matches, НаимНО stays null.
                        entityObject.Документ.СвПолДок.Item = new ОтпрПолТипОтпрНО
                        {
                            КодНО = taxCode,
                            НаимНО = dictionary.GetDictionaryByName(@"SONO.xml")
                                ?.Childs.FirstOrDefault(c => c.Key.ToLower() == taxCode.ToLower())
                                ?.Label
                        };
                    }
                }

                // Takes the first `СвНП` found anywhere in the tree; without one, sender and
                // taxpayer stay untouched.
                var svNp = doc.Descendants(XName.Get("СвНП")).FirstOrDefault();
                if (svNp.IsNotNull())
                {
                    // A new sender block is created as soon as `СвНП` exists, so if it has neither
                    // `СведИП` nor `СведЮЛ` the sender is left with an empty Item.
                    entityObject.Документ.СвОтпрДок = new ОтпрПолТип();

                    var svedIp = svNp.Descendants(XName.Get("СведИП")).FirstOrDefault();
                    if (svedIp.IsNotNull())
                    {
                        // The same individual data goes to both the sender and the taxpayer; each
                        // missing attribute becomes null, and the name is null when `ФИОИП` is
                        // absent.
                        entityObject.Документ.СвОтпрДок.Item = new СвФЛТип()
                        {
                            ИННФЛ = svedIp.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                            ФИО = svedIp.Element(XName.Get("ФИОИП")).IsNotNull()
                                ? new ФИОТип
                                {
                                    Имя = svedIp.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                    Фамилия = svedIp.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                    Отчество = svedIp.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value)),
                                } : null
                        };

                        // Sets Item on the existing `СвНП` object instead of creating one, so this
                        // branch depends on the incoming object already having that block.
                        entityObject.Документ.СвНП.Item = new СвФЛТип()
                        {
                            ИННФЛ = svedIp.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                            ФИО = svedIp.Element(XName.Get("ФИОИП")).IsNotNull()
                                ? new ФИОТип
                                {
                                    Имя = svedIp.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                    Фамилия = svedIp.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                    Отчество = svedIp.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value)),
                                } : null
                        };
                    }

                    var svedUl = svNp.Descendants(XName.Get("СведЮЛ")).FirstOrDefault();
                    if (svedUl.IsNotNull())
                    {
                        // Runs after the individual branch, so when both elements are present the
                        // legal-entity data replaces the individual data in the sender.
                        entityObject.Документ.СвОтпрДок.Item = new СвЮЛТип()
                        {
                            ИННЮЛ = svedUl.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                            КПП = svedUl.Attribute(XName.Get("КПП")).With(a => a.Value),
                            НаимОрг = svedUl.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                        };

                        // Unlike the individual branch, this replaces the whole `СвНП` block with
                        // a new one.
                        entityObject.Документ.СвНП = new ФайлДокументСвНП()
                        {
                            Item = new СвЮЛТип()
                            {
                                ИННЮЛ = svedUl.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                                КПП = svedUl.Attribute(XName.Get("КПП")).With(a => a.Value),
                                НаимОрг = svedUl.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                            }
                        };
                    }
                }
            }
            return entityObject;
        }
    }
}
