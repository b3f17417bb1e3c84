/*
 * Accepts a signed attachment and packages that acceptance as an outgoing SignedDocumentAccepted
 * message. CreateDocuments reuses or adds a SignedDocumentAccepted transaction and commits it. It
 * removes a created RearrangementAccepted transaction, then copies the attachment into a new
 * NoteSignAccept document and marks the attachment accepted. ConfigurePackageBuilder always builds
 * an outgoing NoteSignAcceptPackage, and GetTopDocumentIdentifier identifies the package by the
 * attachment's in-package id. A missing id makes that method throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    /// <summary>
    /// The processor serves a single attachment, given to the constructor; each instance creates
    /// one document from it.
    /// </summary>
    internal class NoteSignAcceptProcessor : BasePackageExchangeProcessor
    {
        private IVariableResources _varResources;
        private readonly IRoleDetector _roleDetector;
        /// <summary>
        /// Source of the created document's name, original name and content. Its status is changed
        /// to Accepted.
        /// </summary>
        private IAttachment _attachmentToSignAccept;

        public NoteSignAcceptProcessor(IAttachment attachmentToSignAccept, IPackageBuildService packBuildService, 
                                       IEdoDalFacade dalFacade,
                                       IVariableResources varResources, IPackagingService packagingService, 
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
            _attachmentToSignAccept = attachmentToSignAccept;
            _roleDetector = roleDetector;
        }

        /// <summary>
        /// Every document except NoteConfirm is reported as needing to be assigned to the message.
        /// </summary>
        protected override bool NeedAssignDocWithMessage(IDocument doc)
        {
            return doc.Type != DocumentType.NoteConfirm;
        }

        protected override INewPackageBuilder ConfigurePackageBuilder(IDocumentExchange docEx)
        {
            // The builder is always taken for Outgoing, whatever the exchange's own type.
            var builder = _packageBuildService.GetBuilderBy(DocumentExchangeType.Outgoing).CreateNew<NoteSignAcceptPackage>();

            builder.SetupExchange(DocumentExchangeType.Outgoing, docEx.ExchangeGuid, (byte)TransactionType.SignedDocumentAccepted,
                TransactionType.SignedDocumentAccepted.ToStringValue(), docEx.GroupExchangeIdentifier);

            builder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);

            var ownAbonentIdentifier = docEx.AssociatedConnection.AbonentIdentifier;
            var contractorAbonentIdentifier = docEx.TargetContractingParty.AbonentIdentifier;

            // Unlike NoteOfClarificationPackageProcessor, no group exchange identifier is passed
            // to SetupParticipants here.
            builder.SetupParticipants(ParticipantRole.Recipient, ownAbonentIdentifier, _roleDetector.GetContractorRole(docEx), contractorAbonentIdentifier);

            return builder;
        }


        /// <summary>
        /// creatingStatus is always Success, and the returned list holds exactly one new document.
        /// </summary>
        protected override IEnumerable<IDocument> CreateDocuments(IConnection conn, IContractingParty party, IDocumentExchange docExchange, out DocumentCreatingStatus creatingStatus)
        {
            // A SignedDocumentAccepted transaction still in Created status is reused when one
            // exists, so repeated runs do not add more of them.
            var newTransaction =
                docExchange.RelatedTransactions.FirstOrDefault(
                    t => t.Type == TransactionType.SignedDocumentAccepted &&
                         t.Status == TransactionStatus.Created);

            if (newTransaction == null)
            {
                // The new transaction is internal, runs from the connection's email to the party's
                // email and has empty subject fields; its byte code equals its type.
                newTransaction = docExchange.AddTransaction(conn.Email, party.Email,
                                                            String.Empty,
                                                            String.Empty, TransactionDirection.Internal,
                                                            TransactionStatus.Created,
                                                            TransactionType.SignedDocumentAccepted,
                                                            (byte)
                                                            TransactionType.SignedDocumentAccepted);
            }

            // Committed whether it was reused or newly added.
            newTransaction.Status = TransactionStatus.Commited;

            // A RearrangementAccepted transaction that is still Created is dropped from the
            // exchange's list.
            var agreementTransaction =
                docExchange.RelatedTransactions.FirstOrDefault(
                    t => t.Type == TransactionType.RearrangementAccepted &&
                         t.Status == TransactionStatus.Created);

            if (agreementTransaction != null)
            {
                // Except yields a lazily evaluated sequence that also removes duplicate entries.
                docExchange.RelatedTransactions =
                    docExchange.RelatedTransactions.Except(new[] {agreementTransaction});
            }

            var result = new List<IDocument>();

            // The new document takes its name and original name from the attachment and is tied to
            // the committed transaction.
            var document = _dalFacade.Repositories.DocumentRepository.CreateNew().Configure(
                _attachmentToSignAccept.Name, _attachmentToSignAccept.OriginalName, string.Empty,
                DateTime.UtcNow, DocumentType.NoteSignAccept).AssociateWithConnection(conn).AssociateWithContractingParty(
                    party).AssociateWithTransaction(newTransaction).Done();

            // The attachment content is copied into the document before the attachment is marked
            // Accepted.
            _attachmentToSignAccept.Content.StreamCopyTo(document.Content);
            _attachmentToSignAccept.AttachmentStatus = AttachmentStatus.Accepted;
           
            result.Add(document);
            
            creatingStatus = DocumentCreatingStatus.Success;
            return result;
        }

        /// <summary>
        /// Identifies the package by the accepted attachment's in-package id rather than by the new
        /// document.
        /// </summary>
        protected override string GetTopDocumentIdentifier(IDocumentExchange exchange)
        {
            if (!_attachmentToSignAccept.InPackageId.HasValue)
                throw new Exception("У принимаемого документа не заполнен его идентификатор в пакете");

            // The "N" format gives 32 hex digits without hyphens.
            return _attachmentToSignAccept.InPackageId.Value.ToString("N");
        }
    }
}
