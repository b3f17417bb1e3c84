using System;
using System.Collections.Generic;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Xml;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    /// <summary>
    /// Формат пакета Письмо-подтверждение в TORDALOR версии 1.2
    /// </summary>
    public class LetterConfirmBuilder_1_2 : LetterConfirmBuilder
    {
        /// <summary>
        /// Builds the version 1.2 confirmation that a letter was received.
        /// </summary>
        public LetterConfirmBuilder_1_2(string senderID, ParticipantRole senderRole, string recipientID,
            ParticipantRole recipientRole, short? pfrTimeZone, ICryptoService cryptoService, string senderSystem)
            : base(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem)
        { }
        
        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_2; }
        }

        /// <summary>
        /// Формирует основной файл пакета
        /// </summary>
        /// <param name="letterDocumentID">ID переданного пакета</param>
        /// <param name="role">Роль подписавшего</param>
        /// <param name="signerCertThumbprint">Отпечаток сертификата ЭЦП подписавшего</param>
        /// <param name="pfrDepCertThumbprint">Отпечаток сертификата ЭЦП ПФР-получателя</param>
        /// <param name="letterBody">Тело письма(включая сертификаты подписанта)</param>
        /// <param name="attachments">Вложения</param>
        public override void AddMainDocuments(string letterDocumentID, SignerRole role, string signerCertThumbprint, 
            string pfrDepCertThumbprint, LetterBodyXml_1_2 letterBody, List<LetterAttachmentXml_1_2> attachments)
        {
            // The confirmation reuses the letter body and attachments it was given, including
            // their signatures, and stamps the current package exchange ID.
            var doc = new LetterReceiveConfirmXml_1_2(CurrentPFRTime, Package.ExchangeID);
            doc.LetterBody = letterBody;
            doc.Attachments = attachments;

            // 1 файл пакета - документ-подтверждение приёма письма
            PackageFile confirm = AddDocument(MiscUtil.XmlToByteArray(doc), ContentType.Xml, 
                DocumentType.ReceiveConfirm, true, true, pfrDepCertThumbprint);
            // The confirmation is encrypted for the fund department and then signed with the given
            // role.
            confirm.AddSign(signerCertThumbprint, role);
        }
    }
}
