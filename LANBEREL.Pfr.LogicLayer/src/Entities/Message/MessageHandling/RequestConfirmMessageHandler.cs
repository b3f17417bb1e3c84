/*
 * Handles the fund's request to confirm that a package was received. The base TypedMessageHandler
 * receives the shared context. This class keeps the version and a status updater and moves the
 * exchange into document processing.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    using Infrastructure.DAL;
    using Infrastructure.DAL.Services;
    using Infrastructure.Interface.Utility;
    using DAL;
    using DAL.Entities;
    using DAL.Enums;
    using Activities;
    using Services;
    using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
    using LANBEREL.Pfr.LogicLayer.StatusUpdater;
    using LANBEREL.Pfr.Repository.Enums;
    using LANBEREL.Pfr.Transport.Packaging;
    using LANBEREL.Utility.Crypto;

    /// <summary>
    /// Handles the fund's request to confirm that a package was received.
    /// </summary>
    internal class RequestConfirmMessageHandler : TypedMessageHandler
    {
        /// <summary>
        /// Used only by Handle to change the exchange status.
        /// </summary>
        private readonly IStatusUpdater _statusUpdater;
        private readonly PackageVersion _version;

        public RequestConfirmMessageHandler(
            IDocumentExchange exchange,
            ITransaction tran,
            Package package,
            IProcessingQueueItem queueItem,
            IPfrDalFacade context,
            PackageVersion version,
            IStatusUpdater statusUpdater,
            IPfrSettingsService settings,
            ICryptoService cryptoService,
            IPfrUoWService uowService,
            IWcfFactory wcfFactory,
            IInfrastructureUoWService uowInfrastructureService,
            IUpdateLockRepository updateLockRepository,
            IPfrActivitiesSet activitiesSet) : base(
            exchange,
            tran,
            package,
            queueItem,
            context,
            settings,
            cryptoService,
            uowService,
            wcfFactory,
            uowInfrastructureService,
            updateLockRepository,
            activitiesSet)
        {
            _version = version;
            _statusUpdater = statusUpdater;
        }

        /// <summary>
        /// Reports the version the caller passed in.
        /// </summary>
        public override PackageVersion Version => _version;

        /// <summary>
        /// The files of the request are already stored with the transaction; the exchange waits for the confirmation.
        /// </summary>
        protected override void Handle()
        {
            // The status updater moves the exchange to ProcessingDocument for this queue item,
            // which DocumentStatusDetector reports as Processing.
            _statusUpdater.UpdateDocumentExchangeStatus(Exchange, DocumentExchangeStatus.ProcessingDocument, QueueItem);
        }
    }
}
