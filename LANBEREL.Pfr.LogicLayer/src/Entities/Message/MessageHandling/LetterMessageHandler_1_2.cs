/*
 * Processes an incoming version 1.2 letter package. Handle checks the transport information
 * certificate against the company CEO certificate, which can only add warnings. It then copies the
 * subject, category and attachment file names from the letter description into the transaction and
 * exchange, and finally calls UpdateDocumentExchangeWarning. HasReply returns true, and Reply
 * builds a LetterConfirm package for the target department. That package carries the letter body
 * and attachments from the lazily parsed LetterDescription; Reply zips it into a reply
 * transaction, builds its MIME and marks it SentWithoutConfirmation.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.Utility;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Pfr.Transport.Packaging.Builders;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Pfr.DAL;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    internal class LetterMessageHandler_1_2 : TypedMessageHandler
    {
        #region Variables

        protected IStatusUpdater _statusUpdater;
        protected ITransactionMimeBuilderFactory _mimeBuilderFactory;
        /// <summary>
        /// Cache behind LetterDescription; null until the property is first read.
        /// </summary>
        private LetterDescriptionXml_1_2 _letterDescription;

        #endregion //Variables

        #region Ctor

        public LetterMessageHandler_1_2(IDocumentExchange exchange, ITransaction tran, Transport.Packaging.Package package, IProcessingQueueItem queueItem, IPfrDalFacade context, IStatusUpdater statusUpdater, IPfrSettingsService settings, ICryptoService cryptoService, ITransactionMimeBuilderFactory mimeBuilderFactory, IPfrUoWService uowService, IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, Activities.IPfrActivitiesSet activitiesSet) :
            base(exchange, tran, package, queueItem, context, settings, cryptoService, uowService, wcfFactory, uowInfrastructureService, updateLockRepository, activitiesSet)
        {           
            _statusUpdater = statusUpdater;         
            _mimeBuilderFactory = mimeBuilderFactory;
        }

        #endregion //Ctor

        #region Properties

        /// <summary>
        /// Схема входящего письма
        /// </summary>
        private LetterDescriptionXml_1_2 LetterDescription
        {
            get
            {
                // The description is parsed on first access and then reused, so repeated reads in
                // Reply do not re-read the package file.
                if (_letterDescription == null)
                {
                    var letterDescriptionFile = Package.FirstDocumentOfType(DocumentType.LetterDescription);
                    // Without a letter description document every read throws PFRException naming
                    // that document type, so Reply fails when it reaches AddMainDocuments.
                    if (letterDescriptionFile == null)
                        throw new Repository.PFRException(String.Format(Text.ErrFileNotFound,
                                                                DocumentType.LetterDescription.FriendlyName()));
                    _letterDescription = letterDescriptionFile.PackageFileToXml<LetterDescriptionXml_1_2>();
                }
                return _letterDescription;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Версия пакета
        /// </summary> 
        public override PackageVersion Version
        {
            get
            {
                return PackageVersion.Ver_1_2;
            }
        }
        #endregion

        #region MessageHandler members

        protected override void Handle()
        {
            // VerifyPackage only adds warnings for a missing transport info entry or a certificate
            // mismatch, so letter data is still updated; an exception from UpdateLetterData skips
            // the warning update.
            VerifyPackage();
            UpdateLetterData();
            UpdateDocumentExchangeWarning();
        }

        private void VerifyPackage()
        {
            // The transport info entry is found in the package description's document list by the
            // enum's description string, not by file content.
            var transportInformation = ((PackageDescriptionXml)Package.GetDescriptionFile()).Documents.FirstOrDefault(p => p.DocumentType == DocumentType.LetterTransportInfo.ToDescription());
            if (transportInformation == null)
            {
                AddTextToMessageWarning(Text.ErrNoTransportInfoInPacket);
            }
            else
            {
                TransportInformationXml transportInformationXml = Package.GetFile(transportInformation.Content.FileName).PackageFileToXml<TransportInformationXml>();
                // The certificate travels as base64-encoded bytes inside the transport info XML
                // and is compared with the CEO certificate by thumbprint only.
                var cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(Convert.FromBase64String(transportInformationXml.Certificate));
                if(Connection.Company.CeoCertificate.Thumbprint != cert.Thumbprint)
                {
                    AddTextToMessageWarning(Text.ErrPacketCertNotCEOCert);
                }
            }
        }

        private void UpdateLetterData()
        {
            // The description is located and parsed here independently of the cached
            // LetterDescription property.
            var letterDescriptionInfo = ((PackageDescriptionXml)Package.GetDescriptionFile()).Documents.FirstOrDefault(p => p.DocumentType == DocumentType.LetterDescription.ToDescription());
            if (letterDescriptionInfo == null)
            {
                throw new Repository.PFRException(Text.ErrNoTransportInfoInPacket);
            }
            
            LetterDescriptionXml_1_2 description = Package.GetFile(letterDescriptionInfo.Content.FileName).PackageFileToXml<LetterDescriptionXml_1_2>();
            if (description == null)
            {
                throw new Repository.PFRException(Text.ErrNoLetterDescriptionInPacket);
            }

            Transaction.Subject = description.Subject;

            PFRLetterKind letterKind;
            // When TryGetCategoty returns false the exchange's letter category is left as it was.
            if (TryGetCategoty(description.Category, out letterKind))
            {
                Exchange.SetLetterCategory(letterKind);
            }

            // Attachments are matched to transaction documents by InPackageID equal to DocumentID;
            // entries with no match, and a null or empty list, leave file names unchanged.
            if (description.Attachments != null && description.Attachments.Count > 0)
            {
                foreach (var documentDescription in description.Attachments)
                {
                    var document = Transaction.Documents.FirstOrDefault(p => p.InPackageID == documentDescription.DocumentID);
                    if (document != null)
                    {
                        document.FileName = documentDescription.FileName;
                    }
                }
            }

        }

        protected override bool HasReply
        {
            get { return true; }
        }

        protected override void Reply()
        {
            // The confirmation is signed in the PFR representative role with the company CEO
            // certificate thumbprint.
            var localRole = SignerRole.PFRRepresentative;
            var localCert = Connection.Company.CeoCertificate.Thumbprint;
            var department = GetTargetDepartment();
            ITransaction replyTransaction = GetReplyTransactionTemplate(TransactionType.LetterConfirm, department);
            string targetThumbPrint = department.CertThumbprint;

            LetterConfirmBuilder builder;
            // In EVD layout the recipient code comes from parsing the incoming transaction's
            // subject; otherwise it is the department's PFRCode.
            if (Exchange.IsEVDLayout)
            {
                var fileName = new EvdLayoutPFRFileName(Transaction.Subject);
                builder =
                    Transport.Packaging.PackageBuilder.Create<LetterConfirmBuilder>(Connection.RegistrationNumber, ParticipantRole.PFR, fileName.CodePFRAgency,
                                                                                    ParticipantRole.Abonent,
                                                                                    department.TimeZone, Version, _cryptoService, SenderSystem);
            }
            else
            {
                builder =
                    Transport.Packaging.PackageBuilder.Create<LetterConfirmBuilder>(Connection.RegistrationNumber, ParticipantRole.PFR, department.PFRCode,
                                                                                    ParticipantRole.Abonent,
                                                                                    department.TimeZone, Version, _cryptoService, SenderSystem);
            }

            AddExtraPFRCerts(builder, department, targetThumbPrint);

            // Gives the reply package the same exchange ID as the incoming letter.
            builder.Package.ExchangeID = Exchange.ExchangeID;

            // The confirmation repeats the incoming letter's body and attachments, addressed to
            // the department certificate thumbprint.
            builder.AddMainDocuments(Exchange.ExchangeID, localRole, localCert, targetThumbPrint, LetterDescription.LetterBody, LetterDescription.Attachments);
            builder.AddDescription(localRole, localCert);


            // The zipped package fills the reply's ZipContent before the subject, document records
            // and MIME are built from the populated transaction.
            GetZipStream(builder.Package).StreamCopyTo(replyTransaction.ZipContent);
            replyTransaction.Subject = Transaction.Subject;
            AddDocumentsToMessage(Connection, replyTransaction, builder.Package.PackageFiles);
            _mimeBuilderFactory.CreateMimeBuilder(Exchange, replyTransaction).BuildMime(replyTransaction);

            // The status is set only after the MIME is built, so an exception in any earlier step
            // leaves the reply without this status.
            _statusUpdater.UpdateTransactionStatus(Exchange, replyTransaction, TransactionStatus.SentWithoutConfirmation);
        }

        #endregion //MessageHandler members
    }
}
