/*
 * Builds and queues one outgoing message for a document exchange. Run asks the subclass for a
 * configured package builder and the documents to send. If the subclass reports Cancel, Run sets
 * the halt flag and stops. Otherwise each document is added to the package, signed with the
 * company CEO certificate, and its signature is verified. The package description is then packed,
 * sender and receiver names and the receiver email are resolved, and a top message marked
 * SendReady is filled from the package and saved. Last, the sent documents are linked to that
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Edo.Repository.Services.PackageFileServices;
using LANBEREL.Edo.Repository.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using MessageDirection = LANBEREL.Edo.DAL.Enums.MessageDirection;
using MessageSendingStatus = LANBEREL.Edo.DAL.Enums.MessageSendingStatus;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    internal abstract class BasePackageExchangeProcessor : BaseExchangeProcessor
    {
        protected readonly IPackageBuildService _packageBuildService;
        protected readonly IPackagingService _packagingService;
        protected readonly IPackageFileFacadeService _packFileService;
        protected readonly ICounterAgentWcfService _contractorsService;
        /// <summary>
        /// Subclasses supply the builder that Run fills with documents and signatures.
        /// </summary>
        protected abstract INewPackageBuilder ConfigurePackageBuilder(IDocumentExchange docEx);

        /// <summary>
        /// The out status decides whether Run continues; Cancel makes Run halt before anything is
        /// packaged.
        /// </summary>
        protected abstract IEnumerable<IDocument> CreateDocuments(IConnection conn, IContractingParty party,
            IDocumentExchange docExchange, out DocumentCreatingStatus creatingStatus);

        public BasePackageExchangeProcessor(IPackageBuildService packBuildService,
            IEdoDalFacade dalFacade, IPackagingService packagingService,
            IPackageFileFacadeService packFileService, ISerializationService serializationService,
            IDocumentTransformFactory docTransformFactory, ICounterAgentWcfService contractorsService)
            : base(dalFacade, serializationService, docTransformFactory)
        {
            _packageBuildService = packBuildService;
            _packagingService = packagingService;
            _packFileService = packFileService;
            _contractorsService = contractorsService;
        }

        public override void Run(IDocumentExchange docEx)
        {
            var messageRepos = _dalFacade.Repositories.MessageRepository;
            var conn = docEx.AssociatedConnection;
            var party = docEx.TargetContractingParty;
            var packageBuilder = ConfigurePackageBuilder(docEx);
            var creatingStatus = DocumentCreatingStatus.Continue;
            var docsToSend = CreateDocuments(conn, party, docEx, out creatingStatus);
            if (creatingStatus == DocumentCreatingStatus.Cancel)
            {
                _isHalted = true;
                return;
            }
           
            // GetTopDocumentIdentifier is evaluated as an argument before AddDocumentsToPackage
            // runs. So the first related document must already carry an InPackageId, or this call
            // throws. An empty array is passed as the certificates for AddFile.
            AddDocumentsToPackage(docsToSend, packageBuilder, new X509Certificate2[0],
                conn.Company.CeoCertificate, GetTopDocumentIdentifier(docEx));

            packageBuilder.PackDescription();

            var senderName = string.Empty;

            // Any taxpayer type other than Organization is named as "First Middle Last". A null
            // middle name concatenates as empty, so "A", null, "C" gives "A  C" with two spaces.
            if (conn.Company.TaxpayerType != TaxpayerTypeEnum.Organization)
            {
                senderName = conn.Company.FirstName
                             + " " + conn.Company.MiddleName
                             + " " + conn.Company.LastName;
            }
            else
            {
                senderName = conn.Company.CompanyFullName;
            }

            var receiverName = string.Empty;

            // For the receiver the test is the reverse: only LawType.Individual gets a personal
            // name, and every other law type uses the organization name.
            if (party.LegalInfo.PartyLawType == DAL.Enums.LawType.Individual)
            {
                receiverName = party.LegalInfo.FirstName
                               + " " + party.LegalInfo.MiddleName
                               + " " + party.LegalInfo.LastName;
            }
            else
            {
                receiverName = party.LegalInfo.OrganizationName;
            }

            var receiverEmail = String.Empty;

            // For an inner contractor the email comes from server settings looked up by abonent
            // code. If no settings are found, Run throws before any message is created. For any
            // other party the abonent identifier itself is used as the email address.
            if (_contractorsService.IsInnerContractor(party))
            {
                var settings = _contractorsService.GetSettingsFromServerByCode(party.AbonentIdentifier);
                if (settings == null)
                
                    throw new Exception(string.Format("Абонент с кодом {0} не найден на сервере", party.AbonentIdentifier));
                receiverEmail = settings.Email;
            }
            else
            {
                receiverEmail = party.AbonentIdentifier;

            }

            // The message is outgoing on this connection. It uses the connection's email as the
            // sender address and the current UTC time, and it is flagged as a top message.
            var message = messageRepos.CreateNew()
                                      .Configure(
                                          conn,
                                          MessageDirection.Out,
                                          string.Empty,
                                          senderName,
                                          conn.Email,
                                          receiverName,
                                          receiverEmail,
                                          DateTime.UtcNow,
                                          String.Empty
                                          )
                                      .IsTopMessage()
                                      .Done();

            // The message is only queued here; marking it SendReady leaves the actual delivery to
            // a later step.
            message.SendingStatus = MessageSendingStatus.SendReady;
            message.Connection = conn;

            // The package is placed into the message before it is saved, so the saved message
            // already holds the package.
            _packagingService.PackageToMessage(packageBuilder.GetResult(), message);
            _dalFacade.Repositories.MessageRepository.Save(message);

            // This runs after Save and only for documents the NeedAssignDocWithMessage hook
            // accepts. docsToSend is enumerated a second time here.
            foreach (var doc in docsToSend.Where(d => NeedAssignDocWithMessage(d)))
            {
                doc.RelatedMessageIdentifier = message.Identifier;
            }
        }

        /// <summary>
        /// Hook for subclasses to keep some documents unlinked from the message; the base accepts
        /// every document.
        /// </summary>
        protected virtual bool NeedAssignDocWithMessage(IDocument doc)
        {
            return true;
        }

        /// <summary>
        /// For each document this adds the content bytes to the package with metadata and stores
        /// the builder's Guid as InPackageId. It then signs the content with signCert, attaches the
        /// signature to the document as a Seller signature, records the verification result, and
        /// adds the signature to the package.
        /// </summary>
        protected virtual void AddDocumentsToPackage(IEnumerable<IDocument> documents,
            INewPackageBuilder packageBuilder,
            X509Certificate2[] cryptCerts,
            X509Certificate2 signCert,
            string topDocumentIdentifier)
        {
            foreach (var doc in documents)
            {
                // Only Bailment documents get the Bailment content type; every other type is
                // packed as Document.
                var contentType = doc.Type == DocumentType.Bailment ? ContentType.Bailment : ContentType.Document;
                // The content stream is rewound before each read so that the bytes start at the
                // beginning.
                doc.Content.Position = 0;
                var documentArtifacts = packageBuilder.AddFile(doc.Content.ReadAllBytes(), true, false, cryptCerts);
                documentArtifacts.Second.DocumentTypeCode = (int) doc.Type;
                documentArtifacts.Second.ContentType = contentType;
                documentArtifacts.Second.OriginalFileName = doc.OriginalName;
                documentArtifacts.Second.TopDocumentIdentifier = topDocumentIdentifier;
                // The package file's Guid string becomes the document's InPackageId, which
                // GetTopDocumentIdentifier later reads.
                doc.InPackageId = new Guid(documentArtifacts.Second.Guid);

                // Reading the bytes moved the stream, so it is rewound again before the signature
                // is built from it.
                doc.Content.Position = 0;
                var signature = _packFileService
                    .CreateSignatureFile(_packFileService.NewPackageFileName(),
                        doc.Content, signCert, _packFileService
                                                   .CreatePackageFile(documentArtifacts.First.Name, doc.Content));

                var sign = doc.AddSignature(signature.ContentAsStream,
                    signCert.Thumbprint);

                sign.Type = DAL.Enums.SignatureType.Seller;

                doc.Content.Position = 0;
                var verifyResult = _packFileService.VerifySign(signature);
                // The check time uses local time, unlike the UTC times used for the message.
                sign.CheckDate = DateTime.Now;

                // A status other than Success or Error leaves IsCorrect and ReasonIncorrect as
                // they were.
                switch (verifyResult.Status)
                {
                    case SignatureValidationResult.Success:
                        sign.IsCorrect = true;
                        sign.ReasonIncorrect = String.Empty;
                        break;
                    case SignatureValidationResult.Error:
                        sign.IsCorrect = false;
                        // The fold prepends each error, so errors a, b, c become "c ; b ; a". An
                        // empty error list makes Aggregate throw InvalidOperationException.
                        sign.ReasonIncorrect = verifyResult.Errors.Aggregate((acc, e) => e + " ; " + acc);
                        break;
                }

                packageBuilder.AddSignature(documentArtifacts.Second, signature, SignerRole.ExchangeParticipant);
            }
        }

        /// <summary>
        /// Takes the first related document of the exchange's first transaction; First throws if
        /// there is none.
        /// </summary>
        protected virtual string GetTopDocumentIdentifier(IDocumentExchange exchange)
        {
            var doc = exchange.FirstTransaction.RelatedDocuments.First();

            if (!doc.InPackageId.HasValue)
            {
                throw new Exception(string.Format("У документа {0} не задан его идентификатор в пакете",
                    doc.OriginalName));
            }

            // Format "N" gives 32 hex digits with no hyphens.
            return doc.InPackageId.Value.ToString("N");
        }
    }
}
