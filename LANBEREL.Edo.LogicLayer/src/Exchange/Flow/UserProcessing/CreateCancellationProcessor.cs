/*
 * Builds the outgoing cancellation notice for one earlier exchanged document, and the package that
 * carries it. ConfigurePackageBuilder prepares a CancellationPackage builder with exchange,
 * version and participant data. CreateDocuments makes sure the exchange has a cancellation
 * transaction and creates one CancellationPT document. It fills a DP_PRANNUL XML model from the
 * connection, the counterparty, the CEO certificate and the target document's signatures, then
 * writes it as Windows-1251 XML into the document content. The target document and the reason text
 * are fixed at construction. CreateDocuments changes the target's cancellation state, and
 * GetTopDocumentIdentifier reads the target's in-package id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    /// <summary>
    /// Each instance serves exactly one target document and one reason text, so a new processor is
    /// needed for each document to be cancelled.
    /// </summary>
    internal class CreateCancellationProcessor : BasePackageExchangeProcessor
    {
        private readonly IVariableResources _varResources;
        private readonly IRoleDetector _roleDetector;
        /// <summary>
        /// The document being cancelled. Its OriginalName and signatures go into the notice, its
        /// InPackageId becomes the top document identifier, and CreateDocuments changes its
        /// CancellationState.
        /// </summary>
        private readonly IEdoExchangeMember _docToCancellation;
        /// <summary>
        /// Placed unchanged into ТекстПредАн of the notice.
        /// </summary>
        private readonly string _cancellationText;
        /// <summary>
        /// Only stores the four cancellation-specific values; the other seven services go straight
        /// to the base processor.
        /// </summary>
        public CreateCancellationProcessor(IEdoExchangeMember docToCancellation,
                                           string cancellationText,
                                           IPackageBuildService packBuildService,
                                           IEdoDalFacade dalFacade,
                                           IVariableResources varResources,       
                                           IPackagingService packagingService,
                                           IPackageFileFacadeService packFileService,
                                           ISerializationService serializationService,
                                           IDocumentTransformFactory docTransformFactory,
                                           IRoleDetector roleDetector,
                                           ICounterAgentWcfService contractorsService)
            : base(packBuildService, dalFacade, packagingService, packFileService, serializationService, docTransformFactory, contractorsService)
        {
            _varResources = varResources;
            _roleDetector = roleDetector;
            _docToCancellation = docToCancellation;
            _cancellationText = cancellationText;
        }

        protected override INewPackageBuilder ConfigurePackageBuilder(IDocumentExchange docEx)
        {
            // The builder comes from the service for the exchange's type, and the package it
            // creates is a CancellationPackage.
            var builder = _packageBuildService.GetBuilderBy(docEx.Type).CreateNew<CancellationPackage>();
            // The transaction type is passed twice, as its numeric value and as its ToStringValue
            // text, and the exchange's GroupExchangeIdentifier is carried over unchanged.
            builder.SetupExchange(docEx.Type, docEx.ExchangeGuid, (int)TransactionType.Cancellation, TransactionType.Cancellation.ToStringValue(), docEx.GroupExchangeIdentifier);
            // The second version value is the same XTaxSystem resource that also starts ВерсПрог
            // in the XML body.
            builder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);

            // The own side is identified by the associated connection, the other side by the
            // target contracting party. The own side always gets ParticipantRole.Org, and only the
            // counterparty's role comes from the role detector.
            var orgIdentifier = docEx.AssociatedConnection.AbonentIdentifier;
            var abonentIdentifier = docEx.TargetContractingParty.AbonentIdentifier;
            
            builder.SetupParticipants(ParticipantRole.Org, orgIdentifier, _roleDetector.GetContractorRole(docEx), abonentIdentifier);
            return builder;
        }

        protected override IEnumerable<IDocument> CreateDocuments(IConnection conn,
                                                                  IContractingParty party, 
                                                                  IDocumentExchange docExchange, 
                                                                  out DocumentCreatingStatus creatingStatus)
        {
            // An existing cancellation transaction is reused, so running this again for the same
            // exchange adds no second pair of transactions. Only the first one with type
            // Cancellation is taken.
            var transaction = docExchange.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.Cancellation);

            if (transaction == null)
            {
                // The first time, two transactions are added. The first is an outgoing
                // cancellation from the connection's email to the party's email. The second is an
                // incoming synchronization in the reverse direction. Only the first is linked to
                // the new document; the second is not kept in a variable.
                transaction = docExchange.AddTransaction(conn.Email, party.Email, string.Empty, string.Empty, TransactionDirection.Out, TransactionStatus.Created, TransactionType.Cancellation, (byte)TransactionType.Cancellation);
                docExchange.AddTransaction(party.Email, conn.Email, string.Empty, string.Empty, TransactionDirection.In, TransactionStatus.Created, TransactionType.Syncronization, (byte)TransactionType.Syncronization);
            }

            // Runs for both new and reused transactions, so a freshly created transaction moves
            // from Created to Awaiting at once.
            transaction.Status = TransactionStatus.Awaiting;

            // Position and name parts for Подписант are taken from the subject of the company's
            // CEO certificate. The Try results are ignored, so whatever the methods leave in the
            // out variables goes into the XML.
            string position;
            conn.Company.CeoCertificate.TryGetPositionFromSubject(out position);

            string lastName, firstName, middleName;
            conn.Company.CeoCertificate.TryGetNamesFromSubject(out lastName, out firstName, out middleName);

            // Creates the repository document with three empty strings, the current UTC time, type
            // CancellationPT and false. It is then linked to the connection, the party and the
            // cancellation transaction before Done.
            var document = _dalFacade.Repositories.DocumentRepository.CreateNew().Configure(string.Empty,
                                                                                            string.Empty,
                                                                                            string.Empty,
                                                                                            DateTime.UtcNow,
                                                                                            DocumentType.CancellationPT,
                                                                                            false).AssociateWithConnection(conn)
                                                                                                  .AssociateWithContractingParty(party)
                                                                                                  .AssociateWithTransaction(transaction)
                                                                                                  .Done();
            // Must run before the XML model is built, because ИдФайл is taken from the transformed
            // document's Name without its extension.
            document = TransformDocumentName(conn, party, document);

            var dpprannul = new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.Файл
                               {
                                   // Joins the two resources with one space, for example "A" and
                                   // "B" give "A B".
                                   ВерсПрог = $"{_varResources.XTaxSystem} {_varResources.ProductVersion}",
                                   ИдФайл = Path.GetFileNameWithoutExtension(document.Name),
                                   Документ = new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.ФайлДокумент
                                                  {
                                                         // The recipient block describes the counterparty.
                                                         // LawType.Legal selects the legal-entity form with INN,
                                                         // KPP and organisation name. Any other value gives
                                                         // the individual form with INN and full name.
                                                         НапрПредАн = new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.УчастЭДОТип
                                                                         {
                                                                             ИдУчастЭДО = party.AbonentIdentifier,
                                                                             Item = party.LegalInfo.PartyLawType == LawType.Legal
                                                                                        ? (object)new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.ЮЛТип
                                                                                                     {
                                                                                                         ИННЮЛ = party.LegalInfo.Inn,
                                                                                                         КПП = party.LegalInfo.Kpp,
                                                                                                         НаимОрг = party.LegalInfo.OrganizationName
                                                                                                     }
                                                                                        : new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.ФЛТип
                                                                                                     {
                                                                                                         ИННФЛ = party.LegalInfo.Inn,
                                                                                                         ФИО = new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.ФИОТип
                                                                                                                  {
                                                                                                                      Имя = party.LegalInfo.FirstName,
                                                                                                                      Отчество = party.LegalInfo.MiddleName,
                                                                                                                      Фамилия = party.LegalInfo.LastName
                                                                                                                  }
                                                                                                     }
                                                                         },
                                                         Подписант = new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.ПодписантТип
                                                                         {
                                                                             // All signer values come from the certificate
                                                                             // parsing above, not from the company record.
                                                                             Должность = position,
                                                                             ФИО = new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.ФИОТип
                                                                                      {
                                                                                          Имя = firstName,
                                                                                          Отчество = middleName,
                                                                                          Фамилия = lastName
                                                                                      }
                                                                         },
                                                         СвПредАн = new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.ФайлДокументСвПредАн
                                                                        {
                                                                        // Identifies the target document by its OriginalName
                                                                        // without extension. Each of its signatures is read
                                                                        // in full and base64-encoded, one array entry per
                                                                        // signature in DocumentSignatures order. A document
                                                                        // with no signatures gives an empty array.
                                                                        СведАнФайл = new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.ФайлДокументСвПредАнСведАнФайл
                                                                                        {
                                                                                            ИмяАнФайла = Path.GetFileNameWithoutExtension(_docToCancellation.OriginalName),
                                                                                            ЭЦПАнФайл = _docToCancellation.DocumentSignatures
                                                                                                                          .Select(s => Convert.ToBase64String(s.Content.ReadAllBytes()))
                                                                                                                          .ToArray()
                                                                                        },
                                                                        ТекстПредАн = _cancellationText
                                                                        },
                                                         УчастЭДО = new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.УчастЭДОТип
                                                                        {
                                                                            // Sender block for the own company.
                                                                            // TaxpayerTypeEnum.Organization selects ЮЛТип with
                                                                            // InnString, the KPP from
                                                                            // ConnectionHelper.GetKppWithCheck and
                                                                            // CompanyFullName. Any other taxpayer type gives
                                                                            // ФЛТип with InnString and the company's first,
                                                                            // middle and last names.
                                                                            ИдУчастЭДО = conn.AbonentIdentifier,
                                                                            Item = conn.Company.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization
                                                                                    ? (object)new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.ЮЛТип
                                                                                                 {
                                                                                                     ИННЮЛ = conn.Company.InnString,
                                                                                                     КПП = ConnectionHelper.GetKppWithCheck(conn),
                                                                                                     НаимОрг = conn.Company.CompanyFullName
                                                                                                 }
                                                                                    : new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.ФЛТип
                                                                                                 {
                                                                                                     ИННФЛ = conn.Company.InnString,
                                                                                                     ФИО = new global::Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_02_01.ФИОТип
                                                                                                              {
                                                                                                                  Имя = conn.Company.FirstName,
                                                                                                                  Отчество = conn.Company.MiddleName,
                                                                                                                  Фамилия = conn.Company.LastName
                                                                                                              }
                                                                                                 }
                                                                        }
                                                  }
                               };

            // Existing content is cleared first so no bytes from an earlier write stay behind the
            // new XML.
            document.ClearContent();
            // The serialized stream is read to a byte array and copied into the content, and that
            // content is encoded as Windows-1251.
            document.Content.WriteData(_serializationService.Serialize(dpprannul, Encodings.Windows1251).ReadAllBytes());
            // The write leaves the position at the end, so it is reset for whoever reads the
            // content next.
            document.Content.Position = 0;

            // Every path that reaches here reports Success; failures above surface only as
            // exceptions.
            creatingStatus = DocumentCreatingStatus.Success;

            // The target's state changes here, while the notice document is built, before the
            // caller does anything with the returned array.
            _docToCancellation.CancellationState = CancellationState.NoticePlacedInPackage;
            // The package always gets a single document, the notice.
            return new[] {document};
        }

        protected override string GetTopDocumentIdentifier(IDocumentExchange exchange)
        {
            // A target without InPackageId stops the whole processing with an exception, since the
            // top identifier is required.
            if (!_docToCancellation.InPackageId.HasValue)
            {
                throw new Exception("У аннулируемого документа не задан его идентификатор в пакете");
            }

            // The id is formatted with the "N" format string.
            return _docToCancellation.InPackageId.Value.ToString("N");
        }
    }
}
