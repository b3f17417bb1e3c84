using System;
using System.Collections.Generic;

using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Utility.Crypto;


namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    /// <summary>
    /// Пакет с подтверждением принятия описи
    /// обертка для сбора пакета
    /// </summary>
    public class LetterConfirmBuilder : PackageBuilder
    {
        /// <summary>
        /// Builder for a version 1 package that confirms a letter was read.
        /// </summary>
        public LetterConfirmBuilder
                (
                string senderID,
                ParticipantRole senderRole,
                string recipientID,
                ParticipantRole recipientRole,
                short? pfrTimeZone,
                ICryptoService cryptoService,
                string senderSystem
                )
            : base(
                    senderID,
                    senderRole,
                    recipientID,
                    recipientRole,
                    pfrTimeZone,
                    cryptoService,
                    senderSystem
                   )
        {}

        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_0; }
        }

        public override ExchangeType ExchangeType
        {
            get { return ExchangeType.Letter; }
        }

        public override TransactionType TransactionType
        {
            get { return TransactionType.LetterConfirm; }
        }

        /// <summary>
        /// A read confirmation has no special documents, so this returns null instead of an empty
        /// list, and callers must check for that.
        /// </summary>
        public override IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject, string responseTo, PFRLetterKind category)
        {
            //тут ничего не нужно
            return null;
        }

        //большая функция и принимает большое кол-во параметров, но это оправдано
        //тем, что вызовы этой функции скорее всего врядли (точно не знаю)
        //будут обернуты в какой-нибудь класс
        public virtual void AddMainDocuments( 
                                   string letterDocumentID, SignerRole role, string signerCertThumbprint, 
                                   string pfrDepCertThumbprint,
                                   LetterBodyXml_1_2 letterBody,
                                   List<LetterAttachmentXml_1_2> attachments
                                )
        {
            // The confirmation refers to the letter by its document ID and carries the current
            // time. The letterBody and attachments parameters are not used in this version.
            var readConfirmXml = new LetterReceiveConfirmXml_1_2(CurrentPFRTime, letterDocumentID);
            byte[] decrypted = MiscUtil.XmlToByteArray(readConfirmXml);

            // The confirmation is encrypted for the department certificate and then signed with
            // the signer's certificate in the given role.
            AddDocument(decrypted, ContentType.Xml, DocumentType.ReceiveConfirm, 
                        true, true, pfrDepCertThumbprint, false
                       ).AddSign(signerCertThumbprint, role);
        }

        /// <summary>
        /// Фабрика для создания Builder (нужна из-за возможности создания разных версий)
        /// </summary>
        /// <param name="senderID"></param>
        /// <param name="senderRole"></param>
        /// <param name="recipientID"></param>
        /// <param name="recipientRole"></param>
        /// <param name="pfrTimeZone"></param>
        /// <param name="version"></param>
        /// <param name="cryptoService"></param>
        /// <param name="senderSystem"></param>
        /// <returns></returns>
        public static LetterConfirmBuilder Create
                (
                      string senderID,
                      ParticipantRole senderRole,
                      string recipientID,
                      ParticipantRole recipientRole,
                      short? pfrTimeZone,
                      PackageVersion version,
                      ICryptoService cryptoService,
                      string senderSystem
                )
        {
            // Only Ver_1_0 and Ver_1_2 are supported. Any other version throws InvalidOperationException.
            switch (version)
            {
                case PackageVersion.Ver_1_0: // старая версия пакета 
                    return new LetterConfirmBuilder
                        (
                        senderID, senderRole, recipientID, recipientRole, pfrTimeZone, 
                        cryptoService, senderSystem
                        );
                case PackageVersion.Ver_1_2:
                    return new LetterConfirmBuilder_1_2(senderID, senderRole, recipientID, recipientRole, pfrTimeZone,
                                                        cryptoService, senderSystem);
                default:
                    throw new InvalidOperationException("LetterConfirmBuilder doesn't support version " + version);
            }
        }
    }
}
