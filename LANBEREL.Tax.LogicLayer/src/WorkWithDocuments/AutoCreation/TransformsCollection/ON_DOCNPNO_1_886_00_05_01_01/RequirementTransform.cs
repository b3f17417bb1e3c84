/*
 * Fills a reply document's header for a received request, modifying the entity object in place and
 * returning it. The document reference is first set to the source file name without its extension.
 * The sender comes from power-of-attorney XML when the environment supplies it: an organisation
 * (`СвОрг`) if present, otherwise a person (`СведФизЛ`). Without that XML, the sender comes from
 * search-service lookups on the source stream, with the INN length deciding between a person and
 * an organisation. The request's `СвОтпр` becomes the recipient, and the `ИнфСообДок` children are
 * then matched against the source file name.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using LANBEREL.FormInfrastructure.SearchParamEngine;

using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01;
using LANBEREL.Tax.LogicLayer.Enums;

using Файл = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.Файл;
using ФайлДокументДокПредстНО = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ФайлДокументДокПредстНО;
using ФайлДокументДокПредстНОЖурнал = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ФайлДокументДокПредстНОЖурнал;
using СвФЛТип = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.СвФЛТип;
using СвЮЛТип = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.СвЮЛТип;
using ОтпрПолТип = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ОтпрПолТип;
using ФайлДокументСвНП = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ФайлДокументСвНП;
using ОтпрПолТипОтпрНО = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ОтпрПолТипОтпрНО;
using ФИОТип = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.ФИОТип;

using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.ON_DOCNPNO_1_886_00_05_01_01
{
    public class RequirementTransform : ObjectiveDocumentTransform<Файл>
    {
        private ISearchParamEngineService _searchSvc;
        /// <summary>
        /// Holds the source file name read at construction; TransformObject compares it with the
        /// file names listed in the request.
        /// </summary>
        private String _fileName;
        public RequirementTransform(IAutoCreationEnvironment env)
            : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
            _fileName = _environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string;
        }

        protected override Файл TransformObject(Файл entityObject)
        {
            System.IO.Stream stream = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as System.IO.Stream;

            // The direct cast unboxes the environment value, so the environment must hold an
            // InventoryType here; a null value would throw.
            var inventoryType = (InventoryType)_environment.GetParam(AutoCreationEnvironmentParams.InventoryTypeParam);

            if (entityObject.Документ.Item == null)
                entityObject.Документ.Item = new ФайлДокументДокПредстНО();
            ФайлДокументДокПредстНО nv = entityObject.Документ.Item as ФайлДокументДокПредстНО;
            // Sets the reference to the source name without its extension, so "REQ_1.xml" gives
            // "REQ_1"; a null name gives null.
            nv.Item = Path.GetFileNameWithoutExtension(_environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string);

            using (XmlReader xmlReader = XmlReader.Create(stream))
            {
                XElement doc = XElement.Load(xmlReader, LoadOptions.PreserveWhitespace);
                // The sender block is created before any branch, so it stays with an empty Item
                // when no sender data is found.
                entityObject.Документ.СвОтпрДок = new ОтпрПолТип();
                var procurationContent = _environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent) as byte[];
                _environment.GetParam(AutoCreationEnvironmentParams.ProcurationService);
                // Both a null and an empty byte array fall through to the search-service branch
                // below.
                if (!procurationContent.IsNullEmpty())
                {
                    using (XmlReader procurterXmlReader = XmlReader.Create(new MemoryStream(procurationContent)))
                    {
                        XElement procurtationElement = XElement.Load(procurterXmlReader, LoadOptions.PreserveWhitespace);
                        // An organisation in the power of attorney takes precedence; the person
                        // element is only searched when no `СвОрг` exists.
                        var procurtationFirm = procurtationElement.Descendants(XName.Get("СвОрг")).FirstOrDefault();
                        if (procurtationFirm.IsNotNull())
                        {
                            entityObject.Документ.СвОтпрДок.Item = new СвЮЛТип()
                            {
                                ИННЮЛ = procurtationFirm.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                                КПП = procurtationFirm.Attribute(XName.Get("КПП")).With(a => a.Value),
                                НаимОрг = procurtationFirm.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                            };
                        }
                        else
                        {
                            var procurtationIp = procurtationElement.Descendants(XName.Get("СведФизЛ")).FirstOrDefault();
                            if (procurtationIp.IsNotNull())
                            {
                                // Replaces the whole sender block rather than only its Item, with
                                // a null name when the `ФИО` element is absent.
                                entityObject.Документ.СвОтпрДок = new ОтпрПолТип()
                                {
                                    Item = new СвФЛТип()
                                    {
                                        ИННФЛ = procurtationIp.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                                        ФИО = procurtationIp.Element(XName.Get("ФИО")).IsNotNull()
                                        ? new ФИОТип
                                        {
                                            Имя = procurtationIp.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                            Фамилия = procurtationIp.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                            Отчество = procurtationIp.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value)),
                                        } : null
                                    }
                                };
                            }
                        }
                    }
                }
                else
                {
                    // Uses the same stream that was opened for the XML reader above. A null INN
                    // leaves the sender empty.
                    string inn = _searchSvc.GetParamValue(stream, TaxParamNames.INN)?.ToString();
                    if (inn.IsNotNull())
                    {
                        // The length decides the sender type: a 12-character INN gives a person
                        // with name parts, and a 10-character INN gives an organisation with КПП
                        // and name.
                        if (inn.Length > 10)
                        {
                            entityObject.Документ.СвОтпрДок.Item = new СвФЛТип()
                            {
                                ИННФЛ = inn,
                                ФИО = new ФИОТип
                                {
                                    Имя = _searchSvc.GetParamValue(stream, TaxParamNames.INDFirstName)?.ToString(),
                                    Фамилия = _searchSvc.GetParamValue(stream, TaxParamNames.INDSurname)?.ToString(),
                                    Отчество = _searchSvc.GetParamValue(stream, TaxParamNames.INDPatronymic)?.ToString(),
                                }
                            };
                        }
                        else
                        {
                            entityObject.Документ.СвОтпрДок.Item = new СвЮЛТип()
                            {
                                ИННЮЛ = inn,
                                КПП = _searchSvc.GetParamValue(stream, TaxParamNames.KPP)?.ToString(),
                                НаимОрг = _searchSvc.GetParamValue(stream, TaxParamNames.OrgName)?.ToString()
                            };
                        }
                    }
                }

                // The first `СвОтпр` in the request becomes the recipient, so the reply goes back
                // to the tax authority that sent it; a missing attribute gives a null value.
                var svNo = doc.Descendants(XName.Get("СвОтпр")).FirstOrDefault();
                if (svNo.IsNotNull())
                {
                    entityObject.Документ.СвПолДок = new ОтпрПолТип()
                    { 
                        Item = new ОтпрПолТипОтпрНО()
                        {
                                КодНО = svNo.Attribute("КодНО").With(a => a.Value),
                                НаимНО = svNo.Attribute("НаимНО").With(a => a.Value)
                        }
                    };
                }

                // Each child element's text value is compared by name without extension, so a
                // child with "REQ_1.xml" matches a source "REQ_1.xml" and sets the reference to
                // "REQ_1".
                var ddocs = doc.Descendants(XName.Get("ИнфСообДок"));
                if (ddocs.IsNotNull())
                    foreach (var dd in ddocs.Elements())
                        if (dd.IsNotNull())
                            if (Path.GetFileNameWithoutExtension(_fileName) == Path.GetFileNameWithoutExtension(dd.Value))
                                nv.Item = Path.GetFileNameWithoutExtension(_fileName);
            }

            // The same instance that was passed in is returned, now carrying the header changes.
            return entityObject;
        }
    }
}
