/*
 * Builds the outgoing package in which the user agrees to the cancellation of a document, by
 * overriding hooks of BasePackageExchangeProcessor. ConfigurePackageBuilder prepares a
 * NoteSignAcceptPackage builder for the ConfirmationCancellation transaction type. CreateDocuments
 * finds or adds the matching transaction, creates the confirmation document as a copy of the
 * cancellation document and marks the related exchange member as Accepted.
 * GetTopDocumentIdentifier ties the package to the cancellation document through that document's
 * in-package id. All three methods rely on the cancellation document given to the constructor.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    using System.Collections.Generic;
    using System.Linq;
    using LANBEREL.Edo.DAL;
    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Edo.DAL.Enums;
    using LANBEREL.Edo.LogicLayer.Document.Transform;
    using LANBEREL.Edo.LogicLayer.Enums;
    using LANBEREL.Edo.LogicLayer.Package;
    using LANBEREL.Edo.LogicLayer.Services;
    using LANBEREL.Edo.LogicLayer.Utility;
    using LANBEREL.Edo.Repository.Enums;
    using LANBEREL.Edo.Repository.Package;
    using LANBEREL.Edo.Repository.PackageBuilder;
    using LANBEREL.Edo.Repository.Services;
    using LANBEREL.Repository;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Utility.Extensions.StreamExtensions;

    /// <summary>
    /// Отправка согласия с анулированием
    /// </summary>
    internal class AcceptCancellationProcessor : BasePackageExchangeProcessor
    {
        /// <summary>
        /// Ресурсы
        /// </summary>
        private readonly IVariableResources _varResources;

        /// <summary>
        /// Признак "кто у кого черный ящик"
        /// </summary>
        private readonly IRoleDetector _roleDetector;

        /// <summary>
        /// Проводит аннулирование ЭД
        /// </summary>
        private readonly IDocumentSummaryService _docSummaryService;

        /// <summary>
        /// Документ, который аннулируется
        /// </summary>
        private readonly IDocument _cancellationDoc;

        /// <summary>
        /// Receives the cancellation document for this one operation, together with the services
        /// that the base class and the overrides use.
        /// </summary>
        public AcceptCancellationProcessor(IDocument cancellationDoc,
            IPackageBuildService packBuildService,
            IEdoDalFacade dalFacade,
            IVariableResources varResources,
            IPackagingService packagingService,
            IPackageFileFacadeService packFileService,
            ISerializationService serializationService,
            IDocumentTransformFactory docTransformFactory,
            IRoleDetector roleDetector,
            IDocumentSummaryService docSummaryService,
            ICounterAgentWcfService contractorsService)
            : base(packBuildService, dalFacade, packagingService, packFileService,
                serializationService, docTransformFactory, contractorsService)
        {
            _varResources = varResources;
            _roleDetector = roleDetector;
            _cancellationDoc = cancellationDoc;
            _docSummaryService = docSummaryService;
        }

        protected override INewPackageBuilder ConfigurePackageBuilder(IDocumentExchange docEx)
        {
            // The builder factory is chosen by the exchange type, and the package class fixes this
            // as an accept notice.
            INewPackageBuilder fileBuilder = _packageBuildService.GetBuilderBy(docEx.Type)
                .CreateNew<NoteSignAcceptPackage>();

            // Both the numeric code and the string form of ConfirmationCancellation are passed, so
            // the package header and the transaction type created in CreateDocuments stay the
            // same.
            fileBuilder.SetupExchange(docEx.Type, docEx.ExchangeGuid,
                (int)TransactionType.ConfirmationCancellation,
                TransactionType.ConfirmationCancellation.ToStringValue(),
                docEx.GroupExchangeIdentifier);

            fileBuilder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);
            // The sender is always the own connection's abonent and the receiver is the target
            // party; the sender role is fixed as Supplier, while the receiver role comes from the
            // role detector.
            string senderIdentifier = docEx.AssociatedConnection.AbonentIdentifier;
            string receiverIdentifier = docEx.TargetContractingParty.AbonentIdentifier;
            fileBuilder.SetupParticipants(ParticipantRole.Supplier, senderIdentifier,
                _roleDetector.GetContractorRole(docEx), receiverIdentifier);

            return fileBuilder;
        }

        protected override IEnumerable<IDocument> CreateDocuments(IConnection conn,
            IContractingParty party,
            IDocumentExchange docExchange,
            out DocumentCreatingStatus creatingStatus)
        {
            // An existing ConfirmationCancellation transaction is reused, so calling this method
            // again adds no second transaction of this type.
            IDocExTransaction tran = docExchange.RelatedTransactions.FirstOrDefault(t =>
                t.Type == TransactionType.ConfirmationCancellation);

            if (tran == null)
            {
                // A new transaction is outgoing, runs from the connection's email to the party's
                // email, and starts as Awaiting. Its last argument is the same type, cast to a
                // byte.
                tran = docExchange.AddTransaction(conn.Email, party.Email, string.Empty,
                    string.Empty, TransactionDirection.Out, TransactionStatus.Awaiting,
                    TransactionType.ConfirmationCancellation,
                    (byte)TransactionType.ConfirmationCancellation);
            }

            // Any found or new transaction is set to Delivered, whatever status it had before.
            tran.Status = TransactionStatus.Delivered;

            // подтверждение аннулирования
            IDocument outDocument =
                _dalFacade.Repositories.DocumentRepository.CreateNew().Configure(
                    _cancellationDoc.Name, _cancellationDoc.OriginalName, string.Empty,
                    System.DateTime.UtcNow, DocumentType.ConfirmationCancellation, false)
                    .AssociateWithConnection(conn).AssociateWithContractingParty(party)
                    .AssociateWithTransaction(tran).Done();

            // The confirmation has the same name, original name and content bytes as the
            // cancellation document; only its type and its links differ.
            _cancellationDoc.Content.StreamCopyTo(outDocument.Content);

            // The exchange member returned for this cancellation document and exchange gets its
            // cancellation state changed in memory; no save is shown here.
            IEdoExchangeMember entity = _docSummaryService.GetCancellingDocument(_cancellationDoc, docExchange);
            entity.CancellationState = CancellationState.Accepted;

            // Creation always reports Success, because every failure here surfaces as an exception
            // instead.
            creatingStatus = DocumentCreatingStatus.Success;

            return new[] { outDocument };
        }

        protected override string GetTopDocumentIdentifier(IDocumentExchange exchange)
        {
            // The package cannot refer to the cancellation document without its in-package id, so
            // a missing id stops the whole send with a plain Exception.
            if (!_cancellationDoc.InPackageId.HasValue)
            {
                throw new System.Exception("У ПОА не заполнен его идентификатор в пакете");
            }
            else
            {
                // The id is formatted with the "N" format specifier.
                return _cancellationDoc.InPackageId.Value.ToString("N");
            }
        }
    }
}
