/*
 * Fills the buyer side of an ON_SCHFDOPPOK document body (version 5.02) and links it to a seller
 * document. TransformBody applies the steps selected by the UpdateDocBodyMode flags and makes sure
 * there is a signer. Then, when a seller document was supplied, it copies the file identifier,
 * timestamps, invoice number and date, and the seller's signatures from the seller XML into
 * ИнфПок. The connection step replaces ИнфПок, so it runs before everything that writes into it.
 */
namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    using System;
    using System.IO;
    using System.Linq;
    using global::Edo.Repository.Xml.Format.ON_SCHFDOPPOK_1_995_02_05_02_01;
    using ON_SCHFDOPPOK_1_995_02_05_02_01 = global::Edo.Repository.Xml.Format.ON_SCHFDOPPOK_1_995_02_05_02_01;
    using Enums;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Edo.DAL.Enums;
    using LANBEREL.Edo.LogicLayer.Services;
    using LANBEREL.Repository;
    using System.Xml;
    using System.Xml.Linq;
    using LANBEREL.Edo.Repository.Services;

    public class UPDCustomerTransform502 : AbstractBodyTransform<ON_SCHFDOPPOK_1_995_02_05_02_01.Файл>
    {
        private IEdoSettingsService _settings;
        private IVariableResources _varResources;
        /// <summary>
        /// Optional. When it is null, FillInfoFromSellerDoc does nothing and the seller-derived
        /// fields keep whatever values they had.
        /// </summary>
        private IDocument _sellerDocument;

        public UPDCustomerTransform502(ISerializationService serializer, UpdateDocBodyMode updateMode, IEdoSettingsService settings, IVariableResources varResources, IDocument sellerDocument)
            : base(serializer, updateMode)
        {
            _settings = settings;
            _varResources = varResources;
            _sellerDocument = sellerDocument;
        }

        /// <summary>
        /// The order matters: the connection update creates a new ИнфПок, the signer check then
        /// fills its empty Подписант, and the seller data is copied last into that same ИнфПок.
        /// Without a connection update, the incoming body must already have ИнфПок, because it is
        /// dereferenced unconditionally.
        /// </summary>
        protected override ON_SCHFDOPPOK_1_995_02_05_02_01.Файл TransformBody(ON_SCHFDOPPOK_1_995_02_05_02_01.Файл documentBody, IDocument document)
        {
            #region Обновление отдельных свойств документа

            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);

            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
                UpdateConectionInfo(documentBody, document);

            if (_updateMode.Contains(UpdateDocBodyMode.ContractingPartyInfoUpdate))
                UpdateContractingPartyInfo(documentBody, document);

            if (_updateMode.Contains(UpdateDocBodyMode.SpecopInfoUpdate))
                UpdateSpecopInfo(documentBody, document);

            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
                documentBody.ВерсПрог = "{0} {1}".SetParams(_varResources.XTaxSystem.ToString(), _varResources.ProductVersion.ToString());
            #endregion

            if (documentBody.ИнфПок.Подписант == null || !documentBody.ИнфПок.Подписант.Any())
            {
                documentBody.ИнфПок.Подписант = new ФайлИнфПокПодписант[] { new ФайлИнфПокПодписант() };
            }

            FillInfoFromSellerDoc(documentBody);

            return documentBody;
        }

        void FillInfoFromSellerDoc(ON_SCHFDOPPOK_1_995_02_05_02_01.Файл documentBody)
        {
            if (_sellerDocument != null)
            {
                Stream stream = _sellerDocument.Content;
                stream.Position = 0;
                // Elements are looked up by local name with no XML namespace. The seller XML must
                // have a root Файл containing Документ, which in turn holds СвСчФакт, because
                // these are dereferenced without null checks.
                XElement xSellerDoc = GetXml(stream).Element("Файл");
                XElement docElement = xSellerDoc.Element("Документ");
                XElement idFailElement = xSellerDoc.Element("ИдФайл");
                XAttribute dataEnterAttr = docElement.Attribute("ДатаИнфПр");
                XAttribute timeEnterAttr = docElement.Attribute("ВремИнфПр");
                XElement svSchFactElement = docElement.Element("СвСчФакт");
                XAttribute docNAttr = docElement.Attribute("НаимДокОпр");
                XAttribute funcAttr = docElement.Attribute("Функция");
                XAttribute numNAttr = svSchFactElement.Attribute("НомерСчФ");
                XAttribute dateSfAttr = svSchFactElement.Attribute("ДатаСчФ");

                if (documentBody.ИнфПок.ИдИнфПрод == null)
                {
                    documentBody.ИнфПок.ИдИнфПрод = new ФайлИнфПокИдИнфПрод();
                }



                documentBody.ИнфПок.ИдИнфПрод.ДатаФайлИнфПр = dataEnterAttr.IsNotNull() ? dataEnterAttr.Value : string.Empty;
                documentBody.ИнфПок.ИдИнфПрод.ВремФайлИнфПр = timeEnterAttr.IsNotNull() ? timeEnterAttr.Value : string.Empty;


                // Fallback file identifier: the text before the first dot of the seller's original
                // name, so "a.b.xml" gives "a". It is used only when the seller XML has no ИдФайл
                // element.
                string nameOfInvoice = _sellerDocument.OriginalName.Split('.')[0];

                documentBody.ИнфПок.ИдИнфПрод.ИдФайлИнфПр = idFailElement.IsNotNull() ? idFailElement.Value : nameOfInvoice;

                int i = 0;
                string s = "";
                // Each signature stream is rewound, read in full and Base64-encoded with a line
                // break every 76 characters. The ЭП array is sized to the signature count only
                // when it is absent. If it already exists, the guard on i fills its slots in
                // order: with a one-slot array and three signatures, only the first is stored, and
                // any extra existing slots keep their old values.
                foreach (ISignature eds in _sellerDocument.DocumentSignatures)
                {
                    Stream stream3 = eds.Content;
                    stream3.Position = 0;
                    s = Convert.ToBase64String(stream3.ReadAllBytes(), Base64FormattingOptions.InsertLineBreaks);

                    if (documentBody.ИнфПок.ИдИнфПрод.ЭП == null)
                    {
                        documentBody.ИнфПок.ИдИнфПрод.ЭП = new string[_sellerDocument.DocumentSignatures.Count()];
                    }

                    if (i < documentBody.ИнфПок.ИдИнфПрод.ЭП.Length)
                    {
                        documentBody.ИнфПок.ИдИнфПрод.ЭП[i] = s;
                        i++;
                    }
                }

                if (documentBody.ИнфПок.СодФХЖ4 == null)
                {
                    documentBody.ИнфПок.СодФХЖ4 = new ФайлИнфПокСодФХЖ4();
                }

                // Document name and function come from attributes of Документ, and invoice number
                // and date from attributes of СвСчФакт. Each absent attribute becomes an empty
                // string.
                documentBody.ИнфПок.СодФХЖ4.НаимДокОпрПр = docNAttr.IsNotNull() ? docNAttr.Value : string.Empty;
                documentBody.ИнфПок.СодФХЖ4.Функция = funcAttr.IsNotNull() ? funcAttr.Value : string.Empty;
                documentBody.ИнфПок.СодФХЖ4.НомСчФИнфПр = numNAttr.IsNotNull() ? numNAttr.Value : string.Empty;
                documentBody.ИнфПок.СодФХЖ4.ДатаСчФИнфПр = dateSfAttr.IsNotNull() ? dateSfAttr.Value : string.Empty;
            }
        }

        /// <summary>
        /// Rewinds the stream before parsing and again afterwards so it can be read again. The
        /// default XmlReader settings leave the stream open when the reader is disposed.
        /// </summary>
        private XDocument GetXml(Stream docStream)
        {
            docStream.Position = 0;
            using (XmlReader reader = XmlReader.Create(docStream))
            {
                var xdoc = XDocument.Load(reader);
                docStream.Position = 0;
                return xdoc;
            }
        }

        /// <summary>
        /// Replaces СвОЭДОтпр with the operator identifier, name and INN from settings, while
        /// keeping the other fields of СвУчДокОбор.
        /// </summary>
        private void UpdateSpecopInfo(ON_SCHFDOPPOK_1_995_02_05_02_01.Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.СвОЭДОтпр = new ФайлСвУчДокОборСвОЭДОтпр()
            {
                ИдЭДО = _settings.SpecopIdentifier,
                НаимОрг = _settings.SpecopName,
                ИННЮЛ = _settings.SpecopInn
            };
        }


        /// <summary>
        /// Sets the recipient identifier from the contracting party and makes sure СодФХЖ4 exists.
        /// ИнфПок must already be present, and LegalInfo must be non-null because PartyLawType is
        /// read from it.
        /// </summary>
        private void UpdateContractingPartyInfo(ON_SCHFDOPPOK_1_995_02_05_02_01.Файл documentBody, IDocument document)
        {
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдПол = document.AssociateContractingParty.AbonentIdentifier;

            ILegalInfo legalInfo = document.AssociateContractingParty.LegalInfo;
            switch (legalInfo.PartyLawType)
            {
                case LawType.Individual:
                    var cont = new ФИОТип
                    {
                        Имя = legalInfo.FirstName,
                        Фамилия = legalInfo.LastName,
                        Отчество = legalInfo.MiddleName
                    };
                    break;

                case LawType.Legal:
                    var org = legalInfo.OrganizationName;
                    break;
            }

            if (documentBody.ИнфПок.СодФХЖ4 == null)
            {
                documentBody.ИнфПок.СодФХЖ4 = new ФайлИнфПокСодФХЖ4();
            }
        }

        /// <summary>
        /// Starts ИнфПок over with only an empty СодФХЖ4, discarding earlier buyer information
        /// including signers. It then sets the sender identifier while keeping the other fields of
        /// СвУчДокОбор.
        /// </summary>
        private void UpdateConectionInfo(ON_SCHFDOPPOK_1_995_02_05_02_01.Файл documentBody, IDocument document)
        {
            ФайлИнфПок инфпок = new ФайлИнфПок();
            инфпок.СодФХЖ4 = new ФайлИнфПокСодФХЖ4();
            documentBody.ИнфПок = инфпок;
            documentBody.СвУчДокОбор = documentBody.СвУчДокОбор ?? new ФайлСвУчДокОбор();
            documentBody.СвУчДокОбор.ИдОтпр = document.Connection.AbonentIdentifier;
        }

        /// <summary>
        /// The version is fixed at 5.02 whatever the body contains.
        /// </summary>
        protected override decimal? GetVersion(ON_SCHFDOPPOK_1_995_02_05_02_01.Файл documentBody)
        {
            return 5.02m;
        }
    }
}
