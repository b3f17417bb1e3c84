/*
 * Fills a preset Файл object from a source XML document and links it to the source file by name.
 * The base-file reference first defaults to the source file name without extension, under the
 * ИдФайлОснТребуемый choice. Then the sender block is built from СвПолДок and the recipient tax
 * office code from СвОтпрДок. The children of ИнфСообДок can switch the reference to the
 * ИмяФайлТребПояс choice for clarification inventories. The inventory type and source file name
 * come from the environment and must be set before TransformObject runs.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Xml;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.LogicLayer.Enums;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.ON_OPDOCNO_1_912_01_05_03_01
{
    public class RequirementTransformFrom1184002 : ObjectiveDocumentTransform<LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01.Файл>
    {
        private ISearchParamEngineService _searchSvc;
        private string _fileName;
        private bool _isClarificationForNds;

        public RequirementTransformFrom1184002(IAutoCreationEnvironment env)
            : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
            // Kept so it can be compared with the file names listed under ИнфСообДок.
            _fileName = _environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string;
        }


        protected override LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01.Файл TransformObject(Файл entityObject)
        {
            var srcStream = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream;

            // This is an unboxing cast, so the parameter must be present and hold an InventoryType
            // or this line throws.
            var invType = (InventoryType)_environment.GetParam(AutoCreationEnvironmentParams.InventoryTypeParam);

            entityObject.Документ.ИдФайлОсн.ItemElementName = ItemChoiceType.ИдФайлОснТребуемый;
            // Sets the default reference, so a source file "abc.xml" gives "abc". It stays unless
            // an ИнфСообДок entry below changes it.
            entityObject.Документ.ИдФайлОсн.Item = Path.GetFileNameWithoutExtension(_environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string);

            using (var xr = XmlReader.Create(srcStream))
            {
                var xDoc = XElement.Load(xr, LoadOptions.PreserveWhitespace);

                var svPodDoc = xDoc.Descendants(XName.Get("СвПолДок")).FirstOrDefault();
                if (svPodDoc.IsNotNull())
                {
                    entityObject.Документ.СвОтпр = new ФайлДокументСвОтпр();
                    // This transform sets Item1 whatever the environment holds.
                    entityObject.Документ.СвОтпр.ПризОтпрУП = ФайлДокументСвОтпрПризОтпрУП.Item1;
                    var svFL = svPodDoc.Descendants(XName.Get("ОтпрФЛ")).FirstOrDefault();
                    if (svFL.IsNotNull())
                    {
                        entityObject.Документ.СвОтпр.Item = new СвФЛТип()
                        {
                            ИННФЛ = svFL.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                            ФИО = !svFL.Element(XName.Get("ФИО")).IsNotNull() ? null : new ФИОТип()
                            {
                                Имя = svFL.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                Фамилия = svFL.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                Отчество = svFL.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value))
                            }
                        };
                    }


                    // ОтпрЮЛ is read after ОтпрФЛ, so if both occur the legal entity replaces the
                    // individual in СвОтпр.Item.
                    var svUL = svPodDoc.Descendants(XName.Get("ОтпрЮЛ")).FirstOrDefault();

                    if (svUL.IsNotNull())
                    {
                        entityObject.Документ.СвОтпр.Item = new СвЮЛТип()
                        {
                            ИННЮЛ = svUL.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                            КПП = svUL.Attribute(XName.Get("КПП")).With(a => a.Value),
                            НаимОрг = svUL.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                        };
                    }
                }

                var svOtprDok = xDoc.Descendants(XName.Get("СвОтпрДок")).FirstOrDefault();
                if (svOtprDok.IsNotNull())
                {
                    // КодНО is copied as written from the attribute of the ОтпрНО child, with no
                    // padding.
                    entityObject.Документ.СвПолуч = new ФайлДокументСвПолуч()
                    {
                        КодНО = svOtprDok.Element("ОтпрНО").Attribute(XName.Get("КодНО")).With(a => a.Value)
                    };
                }

                var infSoobDocs = xDoc.Descendants(XName.Get("ИнфСообДок"));
                if (infSoobDocs.IsNotNull())
                {
                    // Elements() yields the child elements of every ИнфСообДок found, and each
                    // child's Value is its full text content, which is compared with the source
                    // file name.
                    foreach (var infSoobDoc in infSoobDocs.Elements())
                    {
                        if (infSoobDoc.IsNotNull())
                        {
                            // For a clarification inventory, a matching 1165050 entry switches to
                            // ИмяФайлТребПояс. Because of the check order, a 1165050 entry in that
                            // case never reaches the branch below.
                            if (invType == InventoryType.ClarificationInventory && infSoobDoc.Value.StartsWith("1165050"))
                            {
                                // Names are compared without directory or extension, so
                                // "in/1165050_A.xml" and "1165050_A.xml" both give "1165050_A".
                                if (Path.GetFileNameWithoutExtension(_fileName) == Path.GetFileNameWithoutExtension(infSoobDoc.Value))
                                {
                                    // Item is emptied because the name now goes into
                                    // ИмяФайлТребПояс instead.
                                    entityObject.Документ.ИдФайлОсн.Item = string.Empty;
                                    entityObject.Документ.ИдФайлОсн.ItemElementName = ItemChoiceType.ИмяФайлТребПояс;
                                    entityObject.Документ.ИдФайлОсн.ИмяФайлТребПояс = Path.GetFileNameWithoutExtension(_fileName);
                                }
                            }
                            else if (infSoobDoc.Value.StartsWith("1165013") || infSoobDoc.Value.StartsWith("1165050"))
                            {
                                // A match here restores the default set before loading. Entries
                                // are handled in document order, so the last match decides the
                                // final choice.
                                if (Path.GetFileNameWithoutExtension(_fileName) == Path.GetFileNameWithoutExtension(infSoobDoc.Value))
                                {
                                    entityObject.Документ.ИдФайлОсн.ItemElementName = ItemChoiceType.ИдФайлОснТребуемый;
                                    entityObject.Документ.ИдФайлОсн.Item = Path.GetFileNameWithoutExtension(_fileName);
                                }
                            }
                        }
                    }
                }

            }

            // The same instance is returned after the in-place edits.
            return entityObject;
        }
    }
}
