/*
 * Fills a deserialized notice object from the source document held in the auto-creation
 * environment. It parses that source as XML, finds elements by local name anywhere in the tree,
 * takes the first match of each, and copies the processed file name, sender details and tax
 * authority code into the target object. Sections whose source element is missing are left as they
 * came in, so values from the incoming object survive. It runs as one step of the chain that
 * ObjectiveDocumentTransform drives.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.ON_OPDOCNO_1_912_01_05_03_01
{
    public class NoticeOfClarificationTransform : ObjectiveDocumentTransform<LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01.Файл>
    {
        private ISearchParamEngineService _searchSvc;

        public NoticeOfClarificationTransform(IAutoCreationEnvironment env):base(env)
        {
            // The "as" cast yields null if the environment holds no search service or holds an
            // object of another type.
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
            
        }
        
        protected override LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01.Файл TransformObject(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01.Файл entityObject)
        {                     
                using (var sourceDocReader = System.Xml.XmlReader.Create(_environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as System.IO.Stream))
                {
                    var sourceDocument = XElement.Load(sourceDocReader, LoadOptions.PreserveWhitespace);

                    // ИмяОбрабФайла
                    XElement imyaObrabFile = sourceDocument.Descendants(XName.Get("ИмяОбрабФайла")).FirstOrDefault();

                    if (imyaObrabFile.IsNotNull())
                    {
                        // The value goes into a choice item, so ItemElementName must also be set
                        // to ИмяФайлОсн for the serializer to write it under that element name.
                        entityObject.Документ.ИдФайлОсн.Item = imyaObrabFile.Value;
                        entityObject.Документ.ИдФайлОсн.ItemElementName = ItemChoiceType.ИмяФайлОсн;
                    }

                    // СвОтпр
                    XElement svOtpr = sourceDocument.Descendants(XName.Get("СвОтпр")).FirstOrDefault();
                    if (svOtpr.IsNotNull())
                    {
                        // A fresh СвОтпр replaces whatever the incoming object held, so sender
                        // fields not set below end up empty.
                        entityObject.Документ.СвОтпр  = new ФайлДокументСвОтпр();                       
                        
                        // ПризОтпрУП
                        string prizUp = null;
                        // The environment flag wins over the source attribute;
                        // ObjectiveDocAutoBuilder always adds it as the inverse of IsCeo, so a
                        // representative connection gives "2" and a CEO connection gives "1".
                        if (_environment.Contains(AutoCreationEnvironmentParams.SenderIsRep))
                        {
                            prizUp = (bool)_environment.GetParam(AutoCreationEnvironmentParams.SenderIsRep)? "2" : "1";
                        }
                        else
                        {
                            prizUp = svOtpr.Attribute(XName.Get("ПризОтпрУП")).With(a => a.Value);
                        }
                        
                        // Only "2" maps to Item2; "1", any other text, or null from a missing
                        // attribute all map to Item1.
                        entityObject.Документ.СвОтпр.ПризОтпрУП = prizUp == "2" ? ФайлДокументСвОтпрПризОтпрУП.Item2 : ФайлДокументСвОтпрПризОтпрУП.Item1;

                        // ОтпрФЛ
                        XElement otpF = svOtpr.Descendants(XName.Get("ОтпрФЛ")).FirstOrDefault();
                        if (otpF.IsNotNull())
                        {
                            // ФИО stays null when the source has no ФИО element, and each missing
                            // attribute becomes null through With.
                            entityObject.Документ.СвОтпр.Item = new СвФЛТип
                            {
                                ИННФЛ = otpF.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                                ФИО = otpF.Element(XName.Get("ФИО")).IsNotNull() ? new ФИОТип
                                {
                                    Имя = otpF.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                    Фамилия = otpF.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                    Отчество = otpF.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value)),
                                } : null,
                            };
                        }

                        // ОтпрЮЛ
                        XElement otpUl = svOtpr.Descendants(XName.Get("ОтпрЮЛ")).FirstOrDefault();

                        if (otpUl.IsNotNull())
                        {
                            // This runs after the ОтпрФЛ branch and writes the same Item, so if
                            // the source holds both, the ОтпрЮЛ data is kept.
                            entityObject.Документ.СвОтпр.Item = new СвЮЛТип
                            {
                                ИННЮЛ = otpUl.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                                КПП = otpUl.Attribute(XName.Get("КПП")).With(a => a.Value),
                                НаимОрг = otpUl.Attribute(XName.Get("НаимОрг")).With(a => a.Value),
                            };
                        }
                    }

                    // СвНО
                    XElement doc = sourceDocument.Descendants(XName.Get("Документ")).FirstOrDefault();
                    if (doc.IsNotNull())
                    {
                        // КодНО comes from the first Документ element found; a missing attribute
                        // gives a null code.
                        entityObject.Документ.СвПолуч = new ФайлДокументСвПолуч
                        {
                            КодНО = doc.Attribute(XName.Get("КодНО")).With(a => a.Value),
                        };
                    }                    
                }
            
            return entityObject;
        }
    }
}
