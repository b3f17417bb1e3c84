/*
 * Handles an incoming mailing from the fund. The base TypedMessageHandler receives the exchange,
 * transaction, package, queue item and services. This class only supplies the package version and
 * marks the exchange as a mailing.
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
    /// Handles a mailing of the fund to the pension funds.
    /// </summary>
    internal class MailingMessageHandler : TypedMessageHandler
    {
        /// <summary>
        /// Given by the caller and returned unchanged by Version.
        /// </summary>
        private readonly PackageVersion _version;

        public MailingMessageHandler(
            IDocumentExchange exchange,
            ITransaction tran,
            Package package,
            IProcessingQueueItem queueItem,
            IPfrDalFacade context,
            PackageVersion version,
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
        }

        /// <summary>
        /// Reports the version the caller passed in.
        /// </summary>
        public override PackageVersion Version => _version;

        /// <summary>
        /// A mailing needs no answer; the exchange is marked as a mailing.
        /// </summary>
        protected override void Handle()
        {
            // The flag is ORed in, so categories already set are kept. The exchange status is not
            // changed.
            Exchange.Categories |= DocumentExchangeCategories.PFRMailing;
        }
    }
}
