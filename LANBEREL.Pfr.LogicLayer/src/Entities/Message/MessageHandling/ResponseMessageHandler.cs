/*
 * Handles the fund's response to an earlier request. The base TypedMessageHandler gets the shared
 * context. Handle closes the exchange through the status updater, which the constructor stores
 * along with the version and a MIME builder factory.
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
    /// Handles the fund's response (electronic documents) to a request.
    /// </summary>
    internal class ResponseMessageHandler : TypedMessageHandler
    {
        /// <summary>
        /// Used by Handle to close the exchange.
        /// </summary>
        private readonly IStatusUpdater _statusUpdater;
        private readonly ITransactionMimeBuilderFactory _mimeBuilderFactory;
        private readonly PackageVersion _version;

        public ResponseMessageHandler(
            IDocumentExchange exchange,
            ITransaction tran,
            Package package,
            IProcessingQueueItem queueItem,
            IPfrDalFacade context,
            PackageVersion version,
            IStatusUpdater statusUpdater,
            IPfrSettingsService settings,
            ICryptoService cryptoService,
            ITransactionMimeBuilderFactory mimeBuilderFactory,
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
            _mimeBuilderFactory = mimeBuilderFactory;
        }

        /// <summary>
        /// Reports the version the caller passed in.
        /// </summary>
        public override PackageVersion Version => _version;

        /// <summary>
        /// The response documents are already stored with the transaction; the request is finished by the response.
        /// </summary>
        protected override void Handle()
        {
            // The status updater sets the exchange to Done for this queue item, which
            // DocumentStatusDetector reports as Accepted.
            _statusUpdater.UpdateDocumentExchangeStatus(Exchange, DocumentExchangeStatus.Done, QueueItem);
        }
    }
}
