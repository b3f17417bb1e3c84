/*
 * Handles a package that reports an error for a document exchange. It marks the exchange as having
 * an error, reads the description text from the package's error-description document, and stores
 * that text as the transaction content and on the exchange. Unlike handlers tied to one format, it
 * reports whatever package version it was constructed with.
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
    using LANBEREL.Pfr.LogicLayer.StatusUpdater;
    using LANBEREL.Pfr.Repository.Enums;
    using LANBEREL.Pfr.Transport;
    using LANBEREL.Pfr.Transport.Packaging;
    using LANBEREL.Utility.Crypto;

    internal class ErrorMessageHandler : TypedMessageHandler
    {
        #region Protected Fields

        /// <summary>
        /// Status updater from the constructor; Handle uses it to move the exchange into the error
        /// state.
        /// </summary>
        protected IStatusUpdater _statusUpdater;

        #endregion

        #region Private Fields

        /// <summary>
        /// Set once in the constructor and returned unchanged by Version.
        /// </summary>
        private readonly PackageVersion _version;

        #endregion

        #region Constructors

        public ErrorMessageHandler(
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

        #endregion

        #region Public Properties

        public override PackageVersion Version => _version;

        #endregion

        #region Protected Methods

        /// <summary>
        /// The status is set before the description is parsed, so the exchange is already marked as
        /// having an error if reading the description fails.
        /// </summary>
        protected override void Handle()
        {
            _statusUpdater.UpdateDocumentExchangeStatus(Exchange, DocumentExchangeStatus.HasError, QueueItem);
            // The description is parsed once and stored on the transaction; the exchange then
            // receives that same string rather than a second parse.
            Transaction.Content = GetErrorDescription();
            Exchange.TrySetContent(Transaction.Content);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The error document is looked up under the same type whatever version was passed to the
        /// constructor.
        /// </summary>
        private string GetErrorDescription() => MiscUtil.PackageFileToXml<ErrorDescriptionXml>(Package.FirstDocumentOfType(DocumentType.ErrorDescription)).Description;

        #endregion
    }
}
