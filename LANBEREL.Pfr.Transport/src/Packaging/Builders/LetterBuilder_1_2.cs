/*
 * Builds the version 1.2 letter package. AddSpecialDocuments adds two special files, in order: a
 * letter description XML and a transport receipt XML. The description records the letter
 * document's ID and signatures, every attachment with its signatures, and for some letter kinds a
 * category. It reads the primary files and their signatures at call time, so the letter, the
 * attachments and their signatures must already be in the package.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Pfr.Repository.Attributes;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Xml;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    /// <summary>
    /// Формат пакета Письмо-письмо в TORDALOR версии 1.2
    /// </summary>
    public class LetterBuilder_1_2 : LetterBuilder
    {
        public LetterBuilder_1_2(string senderID, ParticipantRole senderRole, string recipientID, ParticipantRole recipientRole,
            short? pfrTimeZone, ICryptoService cryptoService, string senderSystem)
            : base(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem)
        { }
        
        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_2; }
        }

        /// <summary>
        /// Добавляет Xml-описание письма и квитанцию транспортного пакета
        /// </summary>
        /// <param name="recepientThumbprint">Сертфикат получателя</param>
        /// <param name="subject">Тема сообщения</param>
        /// <param name="responseTo">Ответ на сообщение</param>
        /// <param name="categoty">Категория письма</param>
        public override IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject, string responseTo, 
            PFRLetterKind categoty)
        {
            // Текущее время ПФР
            var currentPfrTime = CurrentPFRTime;

            #region Описание письма
            // Built from the same PFR time reading that the receipt below uses, so both files
            // carry one timestamp.
            var xmlDescr = new LetterDescriptionXml_1_2(currentPfrTime, subject, responseTo, Package.ExchangeID);
            xmlDescr.LetterBody = new LetterBodyXml_1_2();

            // The category is written only for these seven letter kinds. For any other kind the
            // description is saved without a category.
            bool need2Save = categoty == PFRLetterKind.LayotEDV ||
                categoty == PFRLetterKind.ConcessionalProfessions ||
                categoty == PFRLetterKind.PensionAssignment ||
                categoty == PFRLetterKind.RetroConvertion ||
                categoty == PFRLetterKind.WorkerStateRequest ||
                categoty == PFRLetterKind.PfrMailing ||
                categoty == PFRLetterKind.SIoZP;

            if (need2Save)
            {
                xmlDescr.Category = LetterExchangeCategoryAttribute.GetLetterExchangeCategoryFrom(categoty);
            }

            // Files that are neither Letter nor LetterAttachment are skipped.
            foreach (var f in _package.GetPrimaryFiles())
            {
                // для документа
                if (f.DocumentType == DocumentType.Letter)
                {
                    // If several Letter files are present, the ID of the last one read overwrites
                    // the earlier ones.
                    xmlDescr.LetterBody.LetterDocumentId = f.ID;
                    foreach (var s in f.Signatures)
                    {
                        // Each signature goes in as its role plus its content encoded as Base64.
                        xmlDescr.LetterBody.Signatures.Add(new SignatureXml_1_2(s.Role, Convert.ToBase64String(s.Content)));
                    }
                }

                // для файла перевода
                if (f.DocumentType == DocumentType.LetterAttachment)
                {
                    // Each attachment entry keeps the file's ID and original name, followed by its
                    // signatures.
                    var xmlAttach = new LetterAttachmentXml_1_2(f.ID, f.OriginalName);

                    foreach (var s in f.Signatures)
                    {
                        xmlAttach.Signatures.Add(new SignatureXml_1_2(s.Role, Convert.ToBase64String(s.Content)));
                    }
                    xmlDescr.Attachments.Add(xmlAttach);
                }
            }

            PackageFile info;
            using (var xmlStream = new MemoryStream())
            {
                xmlDescr.Save(xmlStream);
                xmlStream.Seek(0, SeekOrigin.Begin);
                // Added with recepientThumbprint and with the fourth flag false, where the request
                // builders pass true.
                info = AddDocument(xmlStream, false, string.Empty, ContentType.Xml, DocumentType.LetterDescription,
                    PFRDocumentType.None, true, false, recepientThumbprint);
            }
            info.IsSpecialFile = true;
            #endregion

            // Result order: the description first, then the receipt.
            var result = new List<PackageFile> { info };

            #region Квитанция транспортного пакета
            // The recipient certificate is looked up in the address book by the same thumbprint,
            // and its raw bytes are stored in the receipt as Base64.
            var certBase64 = Convert.ToBase64String(CryptoService.CertLocator.FindAddressBookCert(recepientThumbprint).GetRawCertData());
            var xmlTransportInfo = new TransportInformationXml(currentPfrTime, certBase64);
            PackageFile receiptFile;
            using (var xmlStream = new MemoryStream())
            {
                xmlTransportInfo.Save(xmlStream);
                xmlStream.Seek(0, SeekOrigin.Begin);
                // The receipt is added with an empty thumbprint, unlike the description, which
                // gets recepientThumbprint.
                receiptFile = AddDocument(xmlStream, false, string.Empty, ContentType.Xml,
                    DocumentType.LetterTransportInfo, PFRDocumentType.None, true, false, string.Empty);
            }
            receiptFile.IsSpecialFile = true;
            result.Add(receiptFile);
            #endregion

            return result;
        }
    }
}
