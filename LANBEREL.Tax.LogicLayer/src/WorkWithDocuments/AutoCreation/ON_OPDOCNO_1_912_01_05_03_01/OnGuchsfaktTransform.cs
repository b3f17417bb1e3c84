/*
 * Fills a preset Файл object from the XML document in the environment's source stream. The
 * base-file reference is set to the journal choice. The recipient tax office code comes from the
 * root ИдФайл attribute, parsed as a file name, and the sender and taxpayer blocks come from the
 * first СвНП element. The entity object is changed in place and returned, and parts missing from
 * the source leave the matching fields as they were.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Utility.Extensions;
using System.IO;
using System.Xml;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.ON_OPDOCNO_1_912_01_05_03_01
{
    public class OnGuchsfaktTransform : ObjectiveDocumentTransform<Файл>
    {
        private ISearchParamEngineService _searchSvc;
        public OnGuchsfaktTransform(IAutoCreationEnvironment env)
            : base(env)
        {
            // The service is cast with as, so a parameter of another type yields null rather than
            // an exception.
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
        }
        protected override Файл TransformObject(Файл entityObject)
        {
            using (var xr = XmlReader.Create(_environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream))
            {
                // The whole document is loaded before any field is set, so a malformed source
                // throws before entityObject is modified.
                var xDocument = XElement.Load(xr, LoadOptions.PreserveWhitespace);

                //ДокументИдФайлОснЖурнал 
                entityObject.Документ.ИдФайлОсн.Item = ФайлДокументИдФайлОснЖурнал.Журнал;
                entityObject.Документ.ИдФайлОсн.ItemElementName = ItemChoiceType.ИдФайлОснЖурнал;


                var ИдФайлAttr = xDocument.Attribute("ИдФайл");
                if (ИдФайлAttr.IsNotNull())
                {
                    // The attribute holds a name without extension, so .xml is appended before
                    // parsing; a missing attribute or a null parse result leaves СвПолуч
                    // untouched.
                    var tbatFileName = OnGuchsfaktFileName.TryParse(ИдФайлAttr.Value + ".xml");
                    if (tbatFileName.IsNotNull())
                    {
                        // The "0000" format pads TargetTaxCode to at least four digits, so 46
                        // becomes "0046".
                        entityObject.Документ.СвПолуч = new ФайлДокументСвПолуч()
                        {
                            КодНО = tbatFileName.TargetTaxCode.ToString("0000")
                        };
                    }
                }


                var svNP = xDocument.Descendants(XName.Get("СвНП")).FirstOrDefault();
                if (svNP.IsNotNull())
                {
                    entityObject.Документ.СвОтпр = new ФайлДокументСвОтпр();

                    // When SenderIsRep is absent, ПризОтпрУП keeps its existing value; true maps
                    // to Item2 and false to Item1.
                    if (_environment.Contains(AutoCreationEnvironmentParams.SenderIsRep))
                    {
                        entityObject.Документ.СвОтпр.ПризОтпрУП = ((bool)_environment.GetParam(AutoCreationEnvironmentParams.SenderIsRep))
                        ? ФайлДокументСвОтпрПризОтпрУП.Item2
                        : ФайлДокументСвОтпрПризОтпрУП.Item1;
                    }

                    var svIP = svNP.Descendants(XName.Get("СведИП")).FirstOrDefault();

                    if (svIP.IsNotNull())
                    {
                        // ФИО is built only when an ФИОИП child exists, and each missing name
                        // attribute becomes null through With.
                        entityObject.Документ.СвОтпр.Item = new СвФЛТип()
                        {
                            ИННФЛ = svIP.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                            ФИО = !svIP.Element(XName.Get("ФИОИП")).IsNotNull() ? null : new ФИОТип() 
                            {
                                Имя = svIP.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                Фамилия = svIP.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                Отчество = svIP.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value))
                            }
                        };
                    }

                    var svUL = svNP.Descendants(XName.Get("СведЮЛ")).FirstOrDefault();

                    if (svUL.IsNotNull())
                    {
                        // This is checked after СведИП, so when both exist the legal-entity data
                        // overwrites the individual sender in СвОтпр.Item.
                        entityObject.Документ.СвОтпр.Item = new СвЮЛТип()
                        {
                            ИННЮЛ = svUL.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                            КПП = svUL.Attribute(XName.Get("КПП")).With(a => a.Value),
                            НаимОрг = svUL.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                        };

                        // СвНП is replaced only in the legal-entity case; a source with only
                        // СведИП leaves it as it was.
                        entityObject.Документ.СвНП = new ФайлДокументСвНП();

                        // Like the lines above, this reads КПП through With, so a СведЮЛ element
                        // with no КПП attribute leaves it null.
                        entityObject.Документ.СвНП.Item = new СвЮЛТип()
                        {
                            КПП = svUL.Attribute(XName.Get("КПП")).With(a => a.Value)
                        };
                    }
                }
            }


            // The same instance that was passed in is returned after the in-place edits.
            return entityObject;
        }
    }
}
