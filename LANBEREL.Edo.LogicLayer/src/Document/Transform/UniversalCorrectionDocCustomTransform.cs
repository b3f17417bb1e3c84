/*
 * Fills in a correction document body of type Файл, with the sections to refresh chosen by the
 * UpdateDocBodyMode flags given to the base class, then copies identifying data from the seller's
 * signed document. TransformBody runs the flag-driven updates in a fixed order, makes sure there
 * is at least one signer entry, and finally calls FillInfoFromSellerDoc. That method parses the
 * seller's XML content through GetXml and base64-encodes each seller signature into ИдИнфПрод.ЭП.
 * The seller document is supplied once at construction and is read again on every transform.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using Edo.Repository.Xml.Format.ON_KORSCHFDOPPOK_1_996_02_05_02_01;

using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Extensions.StreamExtensions;
using LANBEREL.Utility.Extensions.StringExtensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    public class UniversalCorrectionDocCustomTransform : AbstractBodyTransform<Файл>
    {
        private IEdoSettingsService _settings;
        private IVariableResources _varResources;
        /// <summary>
        /// Optional; when null, FillInfoFromSellerDoc changes nothing and only the flag-driven
        /// updates apply.
        /// </summary>
        private IDocument _sellerDocument;

        public UniversalCorrectionDocCustomTransform(
            ISerializationService serializer, 
            UpdateDocBodyMode updateMode, 
            IEdoSettingsService settings,
            IVariableResources varResources,
            IDocument sellerDocument)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
            _sellerDocument = sellerDocument;
        }

        /// <summary>
        /// Each flag is tested on its own, so any combination of updates may run; the body is
        /// changed in place and the same instance is returned.
        /// </summary>
        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
            {
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);
            }

            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
            {
                // UpdateConectionInfo replaces ИнфПок with a new object, so it has to run before
                // the later steps that fill ИнфПок, or their values would be thrown away.
                UpdateConectionInfo(documentBody, document);
            }
            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
            {
                UpdateContractingPartyInfo(documentBody, document);
            }
            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
            {
                UpdateSpecopInfo(documentBody, document);
            }
            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
            {
                documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem.ToString(), _varResources.ProductVersion.ToString());
            }

            // ИнфПок must be non-null here, either from the incoming body or from
            // UpdateConectionInfo; a missing or empty signer list is replaced by one blank signer.
            if (documentBody.ИнфПок.Подписант == null ||!documentBody.ИнфПок.Подписант.Any())
            {
                documentBody.ИнфПок.Подписант = new[]{new ФайлИнфПокПодписант()};
            }

            // Runs whatever the update flags are, so seller data is refreshed on every transform
            // when a seller document was given.
            FillInfoFromSellerDoc(documentBody);

            return documentBody;
        }

        private void FillInfoFromSellerDoc(Файл documentBody)
        {
            if (_sellerDocument != null)
            {
                var stream = _sellerDocument.Content;
                stream.Position = 0;
                // Expects a root Файл with a Документ child that holds an СвКСчФ element; ИдФайл
                // is read as a child element of Файл, the other values as attributes.
                XElement file = GetXml(stream).Element("Файл");
                XElement document = file.Element("Документ");
                XElement fileIdInfo = file.Element("ИдФайл");
                XAttribute dateAttr = document.Attribute("ДатаИнфПр");
                XAttribute timeAttr = document.Attribute("ВремИнфПр");
                XElement typeCorr = document.Element("СвКСчФ");
                XAttribute orgType = document.Attribute("НаимДокОпр");
                XAttribute fucntionAttr = document.Attribute("Функция");
                XAttribute corrFactureNumberAttr = typeCorr.Attribute("НомерКСчФ");
                XAttribute corrFacturedateAttr = typeCorr.Attribute("ДатаКСчФ");

                if (documentBody.ИнфПок.ИдИнфПрод == null)
                {
                    documentBody.ИнфПок.ИдИнфПрод = new ФайлИнфПокИдИнфПрод();
                }

                // Each missing attribute becomes an empty string rather than null.
                documentBody.ИнфПок.ИдИнфПрод.ДатаФайлИнфПр = dateAttr.IsNotNull() ? dateAttr.Value : String.Empty;

                documentBody.ИнфПок.ИдИнфПрод.ВремФайлИнфПр = timeAttr.IsNotNull() ? timeAttr.Value : String.Empty;
                // Fallback identifier is the original name up to the first dot, e.g. "ABC.xml"
                // gives "ABC" and "A.B.xml" gives "A".
                string originalName = _sellerDocument.OriginalName.Split('.')[0];
                documentBody.ИнфПок.ИдИнфПрод.ИдФайлИнфПр = fileIdInfo.IsNotNull() ? fileIdInfo.Value : originalName;

                var sign = 0;
                string base64String = "";
                // Signatures are written in enumeration order; InsertLineBreaks wraps the base64
                // text every 76 characters.
                foreach (ISignature signature in _sellerDocument.DocumentSignatures)
                {
                    var signatureStream = signature.Content;
                    signatureStream.Position = 0;
                    base64String = Convert.ToBase64String(
                        signatureStream.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);

                    // The array is sized to the signature count only when absent; an existing
                    // shorter array keeps its length and the guard below drops signatures that do
                    // not fit, while a longer one keeps its trailing entries.
                    if (documentBody.ИнфПок.ИдИнфПрод.ЭП == null)
                    {
                        documentBody.ИнфПок.ИдИнфПрод.ЭП = new string[_sellerDocument.DocumentSignatures.Count()];
                    }
                    if (sign < documentBody.ИнфПок.ИдИнфПрод.ЭП.Length)
                    {
                        documentBody.ИнфПок.ИдИнфПрод.ЭП[sign] = base64String;
                        sign++;
                    }
                }

                if (documentBody.ИнфПок.СодФХЖ4 == null)
                {
                    documentBody.ИнфПок.СодФХЖ4 = new ФайлИнфПокСодФХЖ4();
                }

                documentBody.ИнфПок.СодФХЖ4.НаимДокОпрПр = orgType.IsNotNull() ? orgType.Value : String.Empty;
                documentBody.ИнфПок.СодФХЖ4.ФункцияПр = fucntionAttr.IsNotNull() ? fucntionAttr.Value : String.Empty;
                documentBody.ИнфПок.СодФХЖ4.НомДокИнфПр = corrFactureNumberAttr.IsNotNull() ? corrFactureNumberAttr.Value : String.Empty;
                documentBody.ИнфПок.СодФХЖ4.ДатаДокИнфПр = corrFacturedateAttr.IsNotNull() ? corrFacturedateAttr.Value : String.Empty;
            }
        }

        /// <summary>
        /// Rewinds before and after loading so this parse and any later reader of the same stream
        /// both start at the beginning; disposing an XmlReader made with default settings leaves
        /// the stream open.
        /// </summary>
        private XDocument GetXml(Stream docStream)
        {
            docStream.Position = 0;
            using (var xreader = XmlReader.Create(docStream))
            {
                var xml = XDocument.Load(xreader);
                docStream.Position = 0;
                return xml;
            }
        }

        /// <summary>
        /// Overwrites any existing СвОЭДОтпр with the Specop values from settings, keeping the rest
        /// of СвУчДокОбор.
        /// </summary>
        private void UpdateSpecopInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.СвОЭДОтпр = new ФайлСвУчДокОборСвОЭДОтпр
                {
                    ИдЭДО = _settings.SpecopIdentifier,
                    НаимОрг = _settings.SpecopName,
                    ИННЮЛ = _settings.SpecopInn
                };
        }

        /// <summary>
        /// Sets ИдПол from the associated contracting party and makes sure СодФХЖ4 exists; ИнфПок
        /// itself must already be present.
        /// </summary>
        private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;

            documentBody.ИнфПок.СодФХЖ4 = documentBody.ИнфПок.СодФХЖ4 ?? new ФайлИнфПокСодФХЖ4();
        }

        /// <summary>
        /// Discards any existing ИнфПок, including its signers and ИдИнфПрод, and starts it with an
        /// empty СодФХЖ4; ИдОтпр is set from the connection's abonent identifier.
        /// </summary>
        private static void UpdateConectionInfo(Файл documentBody, IDocument document)
        {
            documentBody.ИнфПок = new ФайлИнфПок
            {
                СодФХЖ4 = new ФайлИнфПокСодФХЖ4(),
            };
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        }

        /// <summary>
        /// The version is fixed at 5.02 whatever the body holds.
        /// </summary>
        protected override decimal? GetVersion(Файл documentBody)
        {
            return 5.02M;
        }
    }
}
