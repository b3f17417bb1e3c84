/*
 * Rewrites a deserialized Файл body of this format before it is stored or sent. TransformBody
 * applies only the steps whose flags are set in the inherited update mode, in a fixed order: file
 * identifier, connection, counterparty, specop, program version. It then makes sure there is at
 * least one signer entry. Last, if a seller document was supplied, it re-parses that document's
 * content as XML and copies buyer-info identifiers, the economic-subject title and Base64
 * signatures into ИдИнфПок. The connection step replaces the whole Документ node, so it must run
 * before anything else writes into Документ.
 */
using System;
using System.Linq;

namespace LANBEREL.Edo.LogicLayer.Document.Transform {
    using System.Xml;
    using System.IO;
    using System.Xml.Linq;
    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Edo.LogicLayer.Enums;
    using LANBEREL.Edo.Repository.Services;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using global::Edo.Repository.Xml.Format.DP_PRIRASXDOP_1_994_02_05_01_01;
    using Файл = global::Edo.Repository.Xml.Format.DP_PRIRASXDOP_1_994_02_05_01_01.Файл;
    using LANBEREL.Edo.LogicLayer.Services;
    using LANBEREL.Repository;

    public class UPD1175015_501BodyTransform: AbstractBodyTransform<Файл> {
        private IEdoSettingsService _settings;
        private IVariableResources _varResources;
        /// <summary>
        /// Optional; when null the body gets no data taken from a seller document.
        /// </summary>
        private IDocument _sellerDocument;

        public UPD1175015_501BodyTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources, IDocument sellerDocument) :
            base(serializer, updateMode) {
            this._settings = settings;
            this._varResources = varResources;
            this._sellerDocument = sellerDocument;
        }

        protected override Файл TransformBody(Файл documentBody, IDocument document) {
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate)) {
                // Only the last extension is removed, e.g. "doc.v1.xml" becomes "doc.v1".
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);
            }
            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate)) {
                // Runs first because it replaces Документ with a new empty object; anything
                // written into Документ before it would be lost.
                UpdateConectionInfo(documentBody, document);
            }
            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate)) {
                UpdateContractingPartyInfo(documentBody, document);
            }
            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate)) {
                UpdateSpecopInfo(documentBody, document);
            }
            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate)) {
                // For this format ВерсПрог holds only the tax-system text, substituted into the
                // placeholder by SetParams.
                documentBody.ВерсПрог = "{0}".SetParams(_varResources.XTaxSystem);
            }
         
            // Relies on Документ existing here, either from the incoming body or from the
            // connection step.
            if (documentBody.Документ.Подписант == null || !documentBody.Документ.Подписант.Any()) {
                documentBody.Документ.Подписант = new[] { new ФайлДокументПодписант() };

            }

            // Runs whatever the update mode, so seller data is copied on every transform when a
            // seller document was given.
            FillInfoFromSellerDoc(documentBody);

            return documentBody;
        }

        /// <summary>
        /// Метод заполнения полей информацией из подписанного документа продавца если таковой имеется
        /// </summary>
        /// <param name="documentBody">Тело документа</param>
        private void FillInfoFromSellerDoc(Файл documentBody) {
            if (_sellerDocument == null) {
                return;
            }
            // The stream belongs to the seller document, so it is rewound here, and GetXml leaves
            // it at position 0 again.
            var stream = _sellerDocument.Content;
            stream.Position = 0;
            var xDoc = GetXml(stream);
            // Names are looked up without a namespace, so they match only when the seller XML has
            // no default namespace.
            var xDocFile = xDoc.Element("Файл");
            var xdoc = xDocFile.Element("Документ");
            var xdocId = xDocFile.Element("ИдФайл");
            var datePost = xdoc.Attribute("ДатаИнфПок");
            var timePost = xdoc.Attribute("ВремИнфПок");
            var entTitle = xdoc.Attribute("НаимЭконСубСост");

            // An existing ИдИнфПок is kept and only its fields are overwritten; missing attributes
            // become empty strings, not nulls.
            documentBody.Документ.ИдИнфПок = documentBody.Документ.ИдИнфПок ?? new ФайлДокументИдИнфПок();
            documentBody.Документ.ИдИнфПок.ДатаФайлИнфПок = datePost.IsNotNull() ? datePost.Value : string.Empty;
            documentBody.Документ.ИдИнфПок.ВремФайлИнфПок = timePost.IsNotNull() ? timePost.Value : string.Empty;
            // Keeps the name up to the first dot, e.g. "seller.v2.xml" gives "seller"; it is used
            // only when the seller XML has no ИдФайл element.
            var originalName = _sellerDocument.OriginalName.Split('.')[0];
            documentBody.Документ.ИдИнфПок.ИдФайлИнфПок = xdocId.IsNotNull() ? xdocId.Value : originalName;
            documentBody.Документ.НаимЭконСубСост = entTitle.IsNotNull() ? entTitle.Value : string.Empty;

            int i = 0;
            var documentSignatures = _sellerDocument.DocumentSignatures;
            var signatureValue = string.Empty;
            foreach (var documentSignature in documentSignatures) {
                var signatureStream = documentSignature.Content;
                signatureStream.Position = 0;
                // Each signature stream is rewound, read whole and Base64-encoded with a line
                // break every 76 characters.
                signatureValue = Convert.ToBase64String(signatureStream.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);
                // The array is sized to the signature count only when none exists. An existing
                // shorter array keeps its length, and the check below drops the surplus: three
                // signatures into a length-2 array store only the first two.
                if (documentBody.Документ.ИдИнфПок.ЭП == null) {
                    documentBody.Документ.ИдИнфПок.ЭП = new string[_sellerDocument.DocumentSignatures.Count()];
                }
                if (i < documentBody.Документ.ИдИнфПок.ЭП.Length) {
                    documentBody.Документ.ИдИнфПок.ЭП[i] = signatureValue;
                }
                ++i;
            }
        }

        private XDocument GetXml(Stream docStream) {
            // Rewinding before and after loading leaves the stream ready for other readers. With
            // default settings, XmlReader does not close the stream it was given.
            docStream.Position = 0;
            using (var xmlReader = XmlReader.Create(docStream)) {
                XDocument xmlStreamDocument = XDocument.Load(xmlReader);
                docStream.Position = 0;
                return xmlStreamDocument;
            }
        }

        private void UpdateSpecopInfo(Файл documentBody, IDocument document) {

            // СвУчДокОбор is created only when absent, but СвОЭДОтпрСФ is always replaced with the
            // current settings values.
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            
            documentBody.СвУчДокОбор.СвОЭДОтпрСФ = new ФайлСвУчДокОборСвОЭДОтпрСФ {
                ИдЭДОСФ = _settings.SpecopIdentifier,
                НаимОрг = _settings.SpecopName,
                ИННЮЛ = _settings.SpecopInn
            };
        }


        private void UpdateContractingPartyInfo(Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            // The recipient identifier comes from the document's associated counterparty, which
            // must be set whenever this flag is used.
            documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;
        }

        private void UpdateConectionInfo(Файл documentBody, IDocument document) {

            // Discards the whole existing Документ, including any signers and buyer info.
            documentBody.Документ = new ФайлДокумент();

            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();

            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        }

        /// <summary>
        /// Returns 5.01 for every body; the argument is not read.
        /// </summary>
        protected override decimal? GetVersion(Файл documentBody) {
            return new decimal(5.01);
        }
    }
}
