/*
 * Builds the confirmation package for a payments clarification exchange. AddConfirm adds a single
 * receive confirmation XML naming the response document, stores it zipped and encrypted for the
 * recipient, flags it special and signs it. AddConfirm is the only way to add that document, since
 * AddSpecialDocuments throws. Create always uses the constructor that takes a version, so both the
 * builder's field and the package made by the base constructor take the caller's version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Transport.Packaging.Builders._1_3
{
    public class ResponseConfirmBuilder : PackageBuilder
    {
        /// <summary>
        /// Defaults to Ver_1_2. Only the constructor that takes a version overrides it, for the
        /// builder and for its package.
        /// </summary>
        readonly PackageVersion _version = PackageVersion.Ver_1_2;

        public ResponseConfirmBuilder(string senderID, ParticipantRole senderRole, string recipientID,
                                      ParticipantRole recipientRole, short? pfrTimeZone, PackageVersion version, ICryptoService cryptoService,
                                      string senderSystem
            )
            : base(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem)
        {
            _version = version;
            // The base constructor made the package while the version still read Ver_1_2.
            _package.Version = version;
        }

        public ResponseConfirmBuilder(string senderID, ParticipantRole senderRole, string recipientID,
                                      ParticipantRole recipientRole, short? pfrTimeZone, ICryptoService cryptoService,
                                      string senderSystem)
            : base(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem)
        {
        }

        #region implemented abstract members of PackageBuilder

        public override PackageVersion Version
        {
            get { return _version; }
        }

        public override ExchangeType ExchangeType
        {
            // код типа обмена для пакетов с ответом
            get { return ExchangeType.PaymentsClarification; }
        }

        public override TransactionType TransactionType
        {
            get { return TransactionType.ResponceConfirm; }
        }

        public override IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject, string responseTo, PFRLetterKind categoty)
        {
            // Any call throws NotSupportedException, so code that asks every builder for special
            // documents cannot use this one; the confirmation document comes from AddConfirm
            // instead.
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Добавить уведомление о вручении
        /// </summary>
        /// <param name="responseDocId"></param>
        /// <param name="signerRole"></param>
        /// <param name="signerThumbprint"></param>
        public void AddConfirm(string responseDocId, SignerRole signerRole, string signerThumbprint, string recepientThumbprint)
        {
            // Stamps the current PFR time and the ID of the response document being confirmed.
            var readConfirmXml = new LetterReceiveConfirmXml_1_2(CurrentPFRTime, responseDocId);
            PackageFile file;
            using (MemoryStream ms = new MemoryStream())
            {
                readConfirmXml.Save(ms);
                // Rewinds after Save so AddDocument reads from the first byte; the using block
                // disposes the stream afterwards, hence closeStream is false.
                ms.Position = 0;
                // Zipped and encrypted with recepientThumbprint, with an empty original file name
                // and the full data kept.
                file = AddDocument( ms, false, string.Empty, ContentType.Xml, DocumentType.ReceiveConfirm,
                                PFRDocumentType.None, true, true, recepientThumbprint, false );
            }
            file.IsSpecialFile = true;

            // Signing happens on the PackageFile that AddDocument returned, so it follows the add;
            // the signer thumbprint is separate from the thumbprint used for encryption.
            file.AddSign( signerThumbprint, signerRole );
        }

        /// <summary>
        /// The builder and its package take the given version.
        /// </summary>
        public static ResponseConfirmBuilder Create
                            (
                                    string senderID, 
                                    ParticipantRole senderRole, string recipientID,
                                    ParticipantRole recipientRole, 
                                    short? pfrTimeZone,
                                    PackageVersion version,
                                    CryptoService cryptoService,
                                    string senderSystem
                            )
        {
            // For example, version Ver_1_0 makes Version return Ver_1_0 instead of the Ver_1_2
            // default, and the package version is set to match.
            return new ResponseConfirmBuilder(
                senderID, senderRole, recipientID, recipientRole, pfrTimeZone,
                                           version, cryptoService, senderSystem);
        }
    }
}
