/*
 * Packages an outgoing RearrangementAccepted message for an exchange. ConfigurePackageBuilder sets
 * the exchange identifiers, versions and participants on a NoteOfClarificationPackage builder.
 * CreateDocuments commits the RearrangementAccepted transaction and supplies its first related
 * document as the package content, so the note must already be attached to that transaction.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    /// <summary>
    /// Works with NoteOfClarificationCreateProcessor, which attaches the created note to the same
    /// RearrangementAccepted transaction that this class reads.
    /// </summary>
    internal class NoteOfClarificationPackageProcessor : BasePackageExchangeProcessor
    {
        private IVariableResources _varResources;
        private readonly IRoleDetector _roleDetector;

        public NoteOfClarificationPackageProcessor(
            IPackageBuildService packBuildService,
            IVariableResources varResources,
            IEdoDalFacade dalFacade,
            IPackagingService packagingService,
            IPackageFileFacadeService packFileService,
            ISerializationService serializationService,
            IDocumentTransformFactory docTransformFactory,
            IRoleDetector roleDetector,
            ICounterAgentWcfService contractorsService)
            : base(
                packBuildService, dalFacade, packagingService, packFileService, serializationService,
                docTransformFactory, contractorsService)
        {
            _varResources = varResources;
            _roleDetector = roleDetector;
        }

        protected override INewPackageBuilder ConfigurePackageBuilder(IDocumentExchange docEx)
        {
            // The builder is chosen by the exchange's own type, unlike NoteSignAcceptProcessor,
            // which always uses Outgoing.
            var builder = _packageBuildService.GetBuilderBy(docEx.Type).CreateNew<NoteOfClarificationPackage>();

            // The transaction type is passed both as its byte value and as its string value.
            builder.SetupExchange(
                docEx.Type, docEx.ExchangeGuid, (byte)TransactionType.RearrangementAccepted,
                TransactionType.RearrangementAccepted.ToStringValue(), docEx.GroupExchangeIdentifier);

            // The protocol version string is fixed, and the tax-system version comes from the
            // variable resources.
            builder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);

            var ownAbonentIdentifier = docEx.AssociatedConnection.AbonentIdentifier;
            var contractorAbonentIdentifier = docEx.TargetContractingParty.AbonentIdentifier;

            // This side is always Recipient. The contractor's role comes from the role detector,
            // and the group exchange identifier is passed along.
            builder.SetupParticipants(ParticipantRole.Recipient, ownAbonentIdentifier, _roleDetector.GetContractorRole(docEx), contractorAbonentIdentifier, docEx.GroupExchangeIdentifier);

            return builder;
        }

        /// <summary>
        /// Creates no new document: it commits the transaction and reuses the document that is
        /// already attached. creatingStatus is always Success.
        /// </summary>
        protected override IEnumerable<IDocument> CreateDocuments(IConnection conn, IContractingParty party, 
                                                                  IDocumentExchange docExchange,
                                                                  out DocumentCreatingStatus creatingStatus)
        {
            // Precondition: a RearrangementAccepted transaction must exist, because it is
            // dereferenced without a check.
            var transaction = docExchange.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.RearrangementAccepted);
                        transaction.Status = DAL.Enums.TransactionStatus.Commited;
            // Only the first related document is packaged. With none, the list holds a single null
            // entry.
            var doc = transaction.RelatedDocuments.FirstOrDefault();

            creatingStatus = DocumentCreatingStatus.Success;
            return new List<IDocument>{doc};
        }
    }
}
