/*
 * Copies data from the source XML document, read from the stream held in the auto-creation
 * environment, into a Файл object that already exists, and returns that same object. The
 * constructor takes the search service and the source file name from the environment once.
 * TransformObject then fills three parts in turn: the sender (СвОтпр), only when the source has a
 * СвПолДок element; the tax authority code from СвОтпрДок; and the base-file identifiers from
 * ИнфСообДок entries that match the source file name. Sender data comes from procuration XML when
 * the environment holds non-empty procuration bytes, and otherwise from the INN that the search
 * service finds in the source stream.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_UVNPDUS_1_918_01_05_02_01;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.ON_UVNPDUS_1_918_01_05_02_01
{
    public class ImpossibilityPresentationTransformFrom1184002 : ObjectiveDocumentTransform<Файл>
    {
        /// <summary>
        /// Resolved with an as cast, so it is null if the environment key holds another type. It is
        /// used only by the INN branch of the sender logic.
        /// </summary>
        ISearchParamEngineService _searchSvc;
        /// <summary>
        /// Only the name without directory or extension is used, both for matching ИнфСообДок
        /// children and as ИмяФайлТреб.
        /// </summary>
        string _fileName;

        public ImpossibilityPresentationTransformFrom1184002(IAutoCreationEnvironment env) : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
            _fileName = _environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string;
        }

        protected override Файл TransformObject(Файл entityObject)
        {
            // The stream is shared and is not disposed here. An XmlReader created with default
            // settings leaves its input open, so the same stream can still be handed to the search
            // service below.
            var dataSourceMemoryStream = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as
                                         Stream;
            using (var reader = XmlReader.Create(dataSourceMemoryStream))
            {
                var xDocument = XElement.Load(reader, LoadOptions.PreserveWhitespace);

                //СвОтпр
                if (xDocument.Descendants(XName.Get("СвПолДок")).FirstOrDefault().IsNotNull())
                {
                    entityObject.Документ.СвОтпр = new ФайлДокументСвОтпр();

                    // When procuration bytes are present, the sender comes only from the
                    // procuration XML, and the search service is not called.
                    var procurationContent = _environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent) as byte[];
                    var procurationService = _environment.GetParam(AutoCreationEnvironmentParams.ProcurationService);

                    if (!procurationContent.IsNullEmpty())
                    {
                        using (var subReader = XmlReader.Create(new MemoryStream(procurationContent)))
                        {
                            var xSubDocument = XElement.Load(subReader, LoadOptions.PreserveWhitespace);
                            // The first СвОрг anywhere in the procuration makes the sender a legal
                            // entity. СведФизЛ is checked only when there is no СвОрг, and if
                            // neither element exists, Item stays unset.
                            var organizationElement = xSubDocument.Descendants(XName.Get("СвОрг")).FirstOrDefault();
                            if (organizationElement.IsNotNull())
                                entityObject.Документ.СвОтпр.Item = new СвЮЛТип()
                                {
                                    ИННЮЛ =
                                        organizationElement.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                                    КПП = organizationElement.Attribute(XName.Get("КПП")).With(a => a.Value),
                                    НаимОрг =
                                        organizationElement.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                                };
                            else
                            {
                                var personElement = xSubDocument.Descendants(XName.Get("СведФизЛ")).FirstOrDefault();
                                // When the person has no ФИО child, ФИО is null instead of an
                                // object with empty parts.
                                if (personElement.IsNotNull())
                                    entityObject.Документ.СвОтпр.Item = new СвФЛТип()
                                    {
                                        ИННФЛ =
                                            personElement.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                                        ФИО = personElement.Element(XName.Get("ФИО")).IsNotNull() ?
                                        new ФИОТип() {
                                            Имя = personElement.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value))
                                            ,Фамилия = personElement.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value))
                                            ,Отчество = personElement.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value))
                                        } : null
                                    };
                            }
                        }
                    }
                    else
                    {
                        // The INN length alone picks the sender type: exactly 10 characters gives
                        // a legal entity, and any other length (12, for example) gives a person. A
                        // null INN leaves Item unset.
                        var inn = _searchSvc.GetParamValue(dataSourceMemoryStream, TaxParamNames.INN)?.ToString();
                        if (inn != null)
                        {
                            if (inn.Length == 10)
                            {
                                // Legal-entity details are read from the source XML, not from the
                                // search service. The first ОтпрЮЛ is used, falling back to the
                                // first НПЮЛ, so the searched INN is not stored.
                                var senderElement = xDocument.Descendants(XName.Get("ОтпрЮЛ")).FirstOrDefault() ??
                                                   xDocument.Descendants(XName.Get("НПЮЛ")).FirstOrDefault();
                                entityObject.Документ.СвОтпр.Item = new СвЮЛТип()
                                {
                                    ИННЮЛ =
                                        senderElement.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                                    КПП = senderElement.Attribute(XName.Get("КПП")).With(a => a.Value),
                                    НаимОрг =
                                        senderElement.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                                };
                            }
                            else
                            {
                                // SECONDNAME fills Фамилия and LASTNAME fills Отчество.
                                entityObject.Документ.СвОтпр.Item = new СвФЛТип()
                                {
                                    ИННФЛ = inn,
                                    ФИО = new ФИОТип()
                                        {
                                            Имя = _searchSvc.GetParamValue(dataSourceMemoryStream, TaxParamNames.FIRSTNAME)?.ToString(),
                                            Фамилия = _searchSvc.GetParamValue(dataSourceMemoryStream, TaxParamNames.SECONDNAME)?.ToString(),
                                            Отчество = _searchSvc.GetParamValue(dataSourceMemoryStream, TaxParamNames.LASTNAME)?.ToString()
                                        } 
                                };
                            }
                        }
                    }
                }

                // КодНО comes from the first ОтпрНО inside the first СвОтпрДок. Without СвОтпрДок,
                // КодНО is left as it was.
                var senderDocElement = xDocument.Descendants(XName.Get("СвОтпрДок")).FirstOrDefault();
                if (senderDocElement.IsNotNull())
                {
                    senderDocElement = senderDocElement.Descendants(XName.Get("ОтпрНО")).FirstOrDefault();
                    entityObject.Документ.КодНО =
                        senderDocElement.Attribute(XName.Get("КодНО")).With(a => a.Value);
                }

               // Elements() walks the children of every ИнфСообДок. A child matches when its text,
               // reduced to the file name without extension, equals the source name. For example,
               // a source at in/ABC.xml and a child holding ABC.zip both reduce to ABC.
               var infoMessage = xDocument.Descendants(XName.Get("ИнфСообДок"));
                if (infoMessage.IsNotNull())
                {
                    foreach (var item in infoMessage.Elements())
                    {
                        if (item.IsNotNull() && Path.GetFileNameWithoutExtension(_fileName) == Path.GetFileNameWithoutExtension(item.Value))
                        {
                            entityObject.Документ.ИдФайлОсн.ИмяФайлТреб = Path.GetFileNameWithoutExtension(_fileName);
                            // Date and number come from the parent ИнфСообДок. If several children
                            // match, the last match overwrites the earlier ones.
                            entityObject.Документ.ИдФайлОсн.ДатаТреб = item.Parent.Attribute(XName.Get("ДатаФайлДок")).With(a => a.Value);
                            entityObject.Документ.ИдФайлОсн.НомТреб = item.Parent.Attribute(XName.Get("НомФайлДок")).With(a => a.Value);
                        }
                    }
                }
            }

            return entityObject;
        }
    }
}
