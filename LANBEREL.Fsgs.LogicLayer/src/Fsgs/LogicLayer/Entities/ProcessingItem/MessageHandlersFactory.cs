/*
 * Picks a message handler for an incoming transaction and its package, and defines the handler for
 * letter transactions. CreateHandler supports only version 1.1 packages and chooses the handler
 * class by transaction type. It passes each handler the data facade, the activities set and, where
 * needed, the package and MIME services. LetterHandler copies letter metadata from the package
 * onto the exchange as attributes and answers with a Confirm transaction.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Infrastructure.DAL;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.Repository.Packaging;
using LANBEREL.Fsgs.Repository.Xml;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem
{
    public class MessageHandlersFactory : IMessageHandlersFactory
    {
        protected IFsgsDalFacade _dalFacade;
        protected Exchange.IPackageService _packageService;
        protected Exchange.IMimeBuildService _mimeService;
        private readonly System.Func<Activities.IFsgsActivitiesSet> _getActivitiesSetFunc;

        public MessageHandlersFactory(IFsgsDalFacade dalFacade, Exchange.IPackageService packageService, Exchange.IMimeBuildService mimeService, System.Func<Activities.IFsgsActivitiesSet> getActivitiesSetFunc)
        {
            _dalFacade = dalFacade;
            _packageService = packageService;
            _mimeService = mimeService;
            _getActivitiesSetFunc = getActivitiesSetFunc;
        }

        public IMessageHandler CreateHandler(ITransaction tran, Package package)
        {
            var packageVersion = package.Version;
            var transactionType = tran.Type;
            // The delegate is invoked before the version check, so it runs on every call, even
            // when no handler is returned.
            var activitiesSet = _getActivitiesSetFunc.Invoke();
            if (packageVersion == PackageVersion.Ver_1_1)
            {
                switch (transactionType)
                {
                    case TransactionType.Protocol:
                        return new ProtocolMessageHandler(_dalFacade, _packageService, _mimeService, activitiesSet);
                    case TransactionType.Confirm:
                        return new LetterConfirmMessageHandler(_dalFacade, activitiesSet);
                    case TransactionType.Letter:
                        return new LetterHandler(_dalFacade, _packageService, _mimeService, activitiesSet);
                    case TransactionType.Mailing:
                        return new MailingHandler(_dalFacade, _packageService, _mimeService, activitiesSet);
                }
            }
            // Null means no handler. This happens for any package version other than 1.1, or for a
            // 1.1 transaction type outside Protocol, Confirm, Letter and Mailing, such as
            // ErrorNotification, so callers must check for it.
            return null;
        }
    }

    internal class LetterHandler : TypedMessageHandler
    {
        protected Exchange.IMimeBuildService _mimeService;
        protected Exchange.IPackageService _packageService;
        /// <summary>
        /// Cache for the letter description, filled on the first read of LetterDescription.
        /// </summary>
        protected LetterDescriptionXml _letterDescription;

        public LetterHandler(IFsgsDalFacade dalFacade, Exchange.IPackageService packageService, Exchange.IMimeBuildService mimeService, Activities.IFsgsActivitiesSet activitiesSet)
            : base(dalFacade, activitiesSet)
        {
            _packageService = packageService;
            _mimeService = mimeService;
        }

        protected override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_1; }
        }

        /// <summary>
        /// True here, marking that this handler produces a reply through Reply.
        /// </summary>
        protected override bool HasReply
        {
            get { return true; }
        }

        private LetterDescriptionXml LetterDescription
        {
            get
            {
                // The package lookup runs once per handler, and its result is reused by the three
                // reads in Handle. A null result is not cached and is looked up again on the next
                // read.
                if (_letterDescription == null)
                {
                    _letterDescription = Package.FirstDocumentOfType<LetterDescriptionXml>(LANBEREL.Fsgs.Repository.Enums.DocumentType.LetterDescription);
                }
                return _letterDescription;
            }
        }

        protected override void Handle()
        {
            // Each attribute is added only when its field is non-empty, so a letter without a
            // category gets no LetterCategory attribute.
            if (!LetterDescription.Subject.IsNullEmpty())
                Exchange.AddAttribute(AttributeType.LetterSubject, LetterDescription.Subject);
            if (!LetterDescription.Category.IsNullEmpty())
                Exchange.AddAttribute(AttributeType.LetterCategory, LetterDescription.Category);
            if (!LetterDescription.ResponseTo.IsNullEmpty())
                Exchange.AddAttribute(AttributeType.LetterResponseTo, LetterDescription.ResponseTo);
        }

        protected override void Reply()
        {
            // The reply is a Confirm transaction, the type that the status service's IsDone treats
            // as finishing Report and RespondentLetter exchanges once it is committed.
            var transaction = GetReplyTransactionTemplate(TransactionType.Confirm);
            // The reply transaction is packed into the exchange before the MIME build for the
            // whole exchange, and is marked viewed last.
            _packageService.PackExchange(transaction, Exchange, Package);
            _mimeService.BuildMimeFor(Exchange);
            transaction.Viewed = true;
        }
    }
}
