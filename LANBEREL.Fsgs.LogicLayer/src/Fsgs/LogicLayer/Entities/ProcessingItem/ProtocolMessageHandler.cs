/*
 * Processes an incoming protocol package. Handle sets the exchange category from the notification
 * documents the package contains. Because HasReply is always true, the base class then refreshes
 * the connection and calls Reply. Reply adds a confirmation transaction, packs it and builds MIME
 * for the exchange.
 */
using System;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;

namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem
{
    /// <summary>
    /// Handles receipt protocol packages of version 1.0 (Ver_1_1): sets the exchange category from the
    /// documents present, then always replies with a confirmation.
    /// </summary>
    internal class ProtocolMessageHandler : TypedMessageHandler
    {
        protected IPackageService _packageService;
        protected IMimeBuildService _mimeService;

        public ProtocolMessageHandler(IFsgsDalFacade dalFacade, IPackageService packageService, IMimeBuildService mimeService, IFsgsActivitiesSet activitiesSet)
            : base(dalFacade, activitiesSet)
        {
            _packageService = packageService;
            _mimeService = mimeService;
        }

        protected override PackageVersion Version
        {
            get
            {
                return PackageVersion.Ver_1_1;
            }
        }

        protected override void Handle()
        {
            // The checks run in sequence and later ones overwrite earlier ones. A package with
            // both an accepted and a specify notification ends as ReportNeedsSpecification. A
            // package with none of these documents leaves the category unchanged.
            if (Package.HasDocument(DocumentType.ReportAcceptedNotification))
                Exchange.Category = DocumentExchangeCategory.ReportAccepted;

            if (Package.HasDocument(DocumentType.ReportRejectedNotification)
                || Package.HasDocument(DocumentType.ReportFormatMismatchNotification)
                || Package.HasDocument(DocumentType.RejectedNotification))
                Exchange.Category = DocumentExchangeCategory.ReportDeclined;

            if (Package.HasDocument(DocumentType.ReportSpecifyNotification))
                Exchange.Category = DocumentExchangeCategory.ReportNeedsSpecification;
        }

        protected override bool HasReply
        {
            get { return true; }
        }

        /// <summary>
        /// The template adds the confirmation to the exchange before packing. BuildMimeFor then
        /// covers every transaction of the exchange still without MIME, not only this one.
        /// </summary>
        protected override void Reply()
        {
            ITransaction confirmTransaction = GetReplyTransactionTemplate(TransactionType.Confirm);
            _packageService.PackExchange(confirmTransaction, Exchange, Package);
            _mimeService.BuildMimeFor(Exchange);
            // Set last, after MIME building, so the reply is already marked as seen once handling
            // completes.
            confirmTransaction.Viewed = true;
        }
    }
}
