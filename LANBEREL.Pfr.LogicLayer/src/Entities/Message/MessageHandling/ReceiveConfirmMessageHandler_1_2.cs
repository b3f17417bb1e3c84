/*
 * Processes a version 1.2 receive confirmation by checking it against what the exchange recorded
 * as sent. Packs and attachment descriptions listed in the confirmation are compared with the
 * documents of the exchange's Packet transaction, and any differences become warning text. The
 * handler then marks the exchange Accepted and stamps the Packet transaction with the
 * confirmation's receive time. The confirmation XML is parsed lazily through ReceiveConfirm and
 * cached, so every step reads the same parsed object.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    using System;
    using System.Linq;
    using LANBEREL.Infrastructure.DAL;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.Utility;
    using LANBEREL.Pfr.DAL;
    using LANBEREL.Pfr.DAL.Entities;
    using LANBEREL.Pfr.DAL.Enums;
    using LANBEREL.Pfr.LogicLayer.Activities;
    using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.Utility;
    using LANBEREL.Pfr.LogicLayer.Services;
    using LANBEREL.Pfr.LogicLayer.StatusUpdater;
    using LANBEREL.Pfr.Repository.Enums;
    using LANBEREL.Pfr.Repository.Extensions;
    using LANBEREL.Pfr.Transport;
    using LANBEREL.Pfr.Transport.Packaging;
    using LANBEREL.Resources.Pfr;
    using LANBEREL.Utility.Crypto;

    internal class ReceiveConfirmMessageHandler_1_2 : TypedMessageHandler
    {
        #region Protected Fields

        protected IStatusUpdater _statusUpdater;

        #endregion

        #region Private Fields

        /// <summary>
        /// Cache for the parsed confirmation; it stays null until ReceiveConfirm is first read.
        /// </summary>
        private ReceiveConfirmInformationXml_1_2 _reciveConfirm;

        #endregion

        #region Constructors

        public ReceiveConfirmMessageHandler_1_2(
            IDocumentExchange exchange,
            ITransaction message,
            Package package,
            IProcessingQueueItem queueItem,
            IPfrDalFacade context,
            IStatusUpdater statusUpdater,
            IPfrSettingsService settings,
            ICryptoService cryptoService,
            IPfrUoWService uowService,
            IWcfFactory wcfFactory,
            IInfrastructureUoWService uowInfrastructureService,
            IUpdateLockRepository updateLockRepository,
            IPfrActivitiesSet activitiesSet) : base(
            exchange,
            message,
            package,
            queueItem,
            context,
            settings,
            cryptoService,
            uowService,
            wcfFactory,
            uowInfrastructureService,
            updateLockRepository,
            activitiesSet) { _statusUpdater = statusUpdater; }

        #endregion

        #region Public Properties

        public override PackageVersion Version => PackageVersion.Ver_1_2;

        #endregion

        #region Private Properties

        /// <summary>
        /// The first read parses the first ReceiveConfirm document in the package, and later reads
        /// reuse the cached result.
        /// </summary>
        private ReceiveConfirmInformationXml_1_2 ReceiveConfirm
        {
            get
            {
                if (_reciveConfirm == null)
                {
                    var reciveConfirmFile = Package.FirstDocumentOfType(DocumentType.ReceiveConfirm);
                    _reciveConfirm = MiscUtil.PackageFileToXml<ReceiveConfirmInformationXml_1_2>(reciveConfirmFile);
                }
                return _reciveConfirm;
            }
        }

        #endregion

        #region Protected Methods

        protected override void Handle()
        {
            // Differences found here are only added as warnings, and the exchange is still set to
            // Accepted on the next line.
            VerifySendDocuments();
            ChangeDocumentExchangeStatus();
            UpdateInformationMessage();
        }

        #endregion

        #region Private Methods

        private void VerifySendDocuments()
        {
            // The first Packet transaction is treated as the record of what was sent.
            ITransaction packetMessage = Exchange.Transactions.FirstOrDefault(p => p.Type == TransactionType.Packet);
            // Packs and attachments are compared separately under the same warning heading, and
            // the collected warning is then saved once.
            AddTextToMessageWarning(ComparePacks(packetMessage), Text.ReceiveConfirmHasErrors, true);
            AddTextToMessageWarning(CompareAttaches(packetMessage), Text.ReceiveConfirmHasErrors, true);
            UpdateDocumentExchangeWarning();
        }

        private string ComparePacks(ITransaction packetMessage)
        {
            // On the stored side, only documents whose type counts as abonent information are
            // kept. Each side is reduced to pairs of in-package ID and file name, so both arrays
            // compare the same fields.
            var packsInDb = packetMessage.Documents.Where(p => p.ExchangeDocType.IsAbonentInformationDocument()).Select(p => new DocumentInfo(p.InPackageID, p.FileName)).ToArray();
            var packsInPackage = ReceiveConfirm.Packs.Select(p => new DocumentInfo(p.DocumentID, p.FileName)).ToArray();
            return CompareDocumentInfoArrays(packsInDb, packsInPackage);
        }

        private string CompareAttaches(ITransaction packetMessage)
        {
            DocumentInfo[] attachDescriptionsInPackage = null;
            // When attachment descriptions are missing or empty, an empty array is used so the
            // comparison still runs instead of reading a null list.
            if (ReceiveConfirm.AttachmentDescriptions == null || ReceiveConfirm.AttachmentDescriptions.Count == 0)
            {
                attachDescriptionsInPackage = new DocumentInfo[0] ;
            }
            else
            {
                attachDescriptionsInPackage =
                    ReceiveConfirm.AttachmentDescriptions.Select(p => new DocumentInfo(p.DocumentID, p.FileName)).ToArray();
            }
            // On the stored side, only version 1.2 compressed service files count as attachments.
            var attachesInDb = packetMessage.Documents.Where(p => p.ExchangeDocType == DocumentType.CompressedServiceFileVersion_1_2).Select(p => new DocumentInfo(p.InPackageID, p.FileName)).ToArray();
            return CompareDocumentInfoArrays(attachesInDb, attachDescriptionsInPackage);
        }

        /// <summary>
        /// The confirmation's receive time is converted to a PFR date-time and then to UTC before
        /// it is stored as the Packet transaction's receive date.
        /// </summary>
        private void UpdateInformationMessage()
        { Exchange.GetTransactionOfType(TransactionType.Packet, true).ReceiveDate = GetUtcDateTime(MiscUtil.ToPFRDateTime(ReceiveConfirm.ReceiveDateTime)); }

        /// <summary>
        /// Accepted is set regardless of any differences recorded as warnings during verification.
        /// </summary>
        private void ChangeDocumentExchangeStatus()
        { _statusUpdater.UpdateDocumentExchangeStatus(Exchange, DocumentExchangeStatus.Accepted, QueueItem); }

        #endregion
    }
}
