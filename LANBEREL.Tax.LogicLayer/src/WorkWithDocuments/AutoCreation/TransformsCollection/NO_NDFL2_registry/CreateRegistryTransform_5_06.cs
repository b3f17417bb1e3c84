/*
 * Builds a registry file object from a source XML document whose stream comes from the
 * environment's SourceDocumentStream parameter. The XML is loaded once as an XElement tree. Then
 * one record is collected for each "НДФЛ-2" element, the first "Документ" and "СвНА" elements are
 * mapped into a new document part, and the root and Документ attributes are copied onto the file.
 * Missing elements become null sub-objects, and missing attributes become null strings, so absent
 * data does not stop the mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NO_NDFL2_1_399_00_05_06_01_registry;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.NO_NDFL2_registry
{
    public class CreateRegistryTransform_5_06 : ObjectiveDocumentTransform<LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NO_NDFL2_1_399_00_05_06_01_registry.Файл>
    {
        public CreateRegistryTransform_5_06(IAutoCreationEnvironment env) : base(env)
        {
        }

        /// <summary>
        /// Fills in and returns the same entityObject instance it receives. If the environment
        /// parameter is not a Stream, the "as" cast yields null and XmlReader.Create throws
        /// ArgumentNullException. With the default reader settings, disposing the reader leaves the
        /// underlying stream open.
        /// </summary>
        protected override Файл TransformObject(Файл entityObject)
        {
            using (var reader = System.Xml.XmlReader.Create(_environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as System.IO.Stream))
            {
                // PreserveWhitespace keeps whitespace text nodes. Every value read below comes
                // from an attribute, so those nodes never reach the result.
                var xdoc = XElement.Load(reader, LoadOptions.PreserveWhitespace);
                IList<XElement> nodes = new List<XElement>();
                // Descendants searches at every depth for a name with no namespace, so only
                // un-namespaced "НДФЛ-2" elements are matched, in document order.
                nodes = xdoc.Descendants(XName.Get("НДФЛ-2")).ToList();
                entityObject.Документ.НДФЛ2 = new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NO_NDFL2_1_399_00_05_06_01_registry.ФайлДокументНДФЛ2[0];
                IList<ФайлДокументНДФЛ2> list = new List<ФайлДокументНДФЛ2>();

                // Only the first match anywhere in the tree is used. If there is no match, the
                // variable is null, and that null decides the null branches below.
                var Документ = xdoc.Descendants(XName.Get("Документ")).FirstOrDefault();
                var СвНА = xdoc.Descendants(XName.Get("СвНА")).FirstOrDefault();
                foreach (var item in nodes)
                {
                    // Element returns the first direct child with this name, or null when there is
                    // none.
                    var ПолучДох = item.Element (XName.Get("ПолучДох"));

                    // When the НомСпр attribute is absent, the null-conditional gives null rather
                    // than throwing.
                    ФайлДокументНДФЛ2 ndfl = new ФайлДокументНДФЛ2 { НомСпр = item.Attribute (XName.Get("НомСпр"))?.Value };
                    ndfl.ПолучДох = ПолучДох.IsNotNull () ? new ФайлДокументНДФЛ2ПолучДох
                    {
                        ДатаРожд = ПолучДох.Attribute (XName.Get ("ДатаРожд"))?.Value,
                        ФИО = ПолучДох.Element (XName.Get ("ФИО")).IsNotNull () ? new ФайлДокументНДФЛ2ПолучДохФИО
                        {
                            Имя = ПолучДох.Element (XName.Get ("ФИО")).With (e => e.Attribute (XName.Get ("Имя")).With (a => a.Value)),
                            Фамилия = ПолучДох.Element (XName.Get ("ФИО")).With (e => e.Attribute (XName.Get ("Фамилия")).With (a => a.Value)),
                            Отчество = ПолучДох.Element (XName.Get ("ФИО")).With (e => e.Attribute (XName.Get ("Отчество")).With (a => a.Value)),
                        } : null,
                    }
                    : null;

                    // A record is added even when ПолучДох is missing, so the array length always
                    // equals the number of "НДФЛ-2" elements; for example, three such elements
                    // give three entries.
                    list.Add(ndfl);
                }

                // This replaces the whole document part. When no "Документ" element exists, it
                // becomes null and the collected records are not kept.
                entityObject.Документ = Документ.IsNotNull () ? new ФайлДокумент
                {
                    ДатаДок = Документ.Attribute (XName.Get ("ДатаДок"))?.Value,
                    КодНО = Документ.Attribute(XName.Get ("КодНО"))?.Value,
                    ОтчетГод = Документ.Attribute (XName.Get ("ОтчетГод"))?.Value,
                    НДФЛ2 = list.ToArray(),
                    СвНА = СвНА.IsNotNull () ? new ФайлДокументСвНА
                    {
                        ОКТМО = СвНА.Attribute (XName.Get ("ОКТМО"))?.Value,
                        СвНАФЛ = СвНА.Element (XName.Get ("СвНАФЛ")).IsNotNull () ? new ФайлДокументСвНАСвНАФЛ
                        {
                            ИННФЛ = СвНА.Element(XName.Get ("СвНАФЛ")).With (e =>e.Attribute(XName.Get ("ИННФЛ")).With (a => a.Value)),
                            ФИО = СвНА.Element(XName.Get ("СвНАФЛ")).Element(XName.Get ("ФИО")).IsNotNull () ? new ФайлДокументСвНАСвНАФЛФИО
                            {
                                Имя = СвНА.Element(XName.Get ("СвНАФЛ")).Element (XName.Get ("ФИО")).With (e => e.Attribute(XName.Get ("Имя")).With (a => a.Value)),
                                Фамилия = СвНА.Element(XName.Get ("СвНАФЛ")).Element(XName.Get ("ФИО")).With (e => e.Attribute (XName.Get ("Фамилия")).With (a => a.Value)),
                                Отчество = СвНА.Element(XName.Get ("СвНАФЛ")).Element(XName.Get ("ФИО")).With (e => e.Attribute(XName.Get("Отчество")).With (a => a.Value)),
                            } : null,
                        } : null,
                        СвНАЮЛ = СвНА.Element (XName.Get ("СвНАЮЛ")).IsNotNull () ? new ФайлДокументСвНАСвНАЮЛ
                        {
                            ИННЮЛ = СвНА.Element(XName.Get ("СвНАЮЛ")).With (e => e.Attribute (XName.Get ("ИННЮЛ")).With (a => a.Value)),
                            КПП = СвНА.Element(XName.Get ("СвНАЮЛ")).With (e => e.Attribute(XName.Get ("КПП")).With (a => a.Value)),
                            НаимОрг = СвНА.Element (XName.Get ("СвНАЮЛ")).With (e => e.Attribute (XName.Get ("НаимОрг")).With (a => a.Value)),
                            СвРеоргЮЛ = СвНА.Element(XName.Get ("СвНАЮЛ")).Element (XName.Get ("СвРеоргЮЛ")).IsNotNull () ? new ФайлДокументСвНАСвНАЮЛСвРеоргЮЛ
                            {
                                ИННЮЛ = СвНА.Element(XName.Get ("СвНАЮЛ")).Element(XName.Get ("СвРеоргЮЛ")).With (e => e.Attribute (XName.Get ("ИННЮЛ")).With (a => a.Value)),
                                КПП = СвНА.Element (XName.Get("СвНАЮЛ")).Element (XName.Get ("СвРеоргЮЛ")).With (e => e.Attribute(XName.Get ("КПП")).With (a => a.Value)),
                            } : null,

                        } : null,
                    } : null,
                } : null;

                // xdoc is the loaded root element, so these two attributes are read from the root
                // itself, not from a descendant.
                entityObject.ИдФайл = xdoc.Attribute(XName.Get ("ИдФайл"))?.Value;
                entityObject.НРеестр = xdoc.Attribute(XName.Get ("НРеестр"))?.Value;
                // ПризнакФ is taken from the Признак attribute of the Документ element. It is null
                // when that element or its attribute is absent.
                entityObject.ПризнакФ = Документ.IsNotNull () ? Документ.Attribute (XName.Get ("Признак"))?.Value : null;
            }

            return entityObject;
        }
    }
}
