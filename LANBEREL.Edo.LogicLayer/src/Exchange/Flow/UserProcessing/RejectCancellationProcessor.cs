/*
 * Builds the outgoing package in which the user rejects the cancellation of a document and gives a
 * reason. ConfigurePackageBuilder prepares a NoteSignRejectPackage builder for the
 * RejectCancellation transaction type. CreateDocuments finds or adds that transaction and drops
 * any ConfirmationCancellation transaction still awaiting. It then builds a notice as a Файл
 * object from the counterparty, the own company, the cancellation document and the CEO
 * certificate, and serializes it into the new document. Last, it marks the related exchange member
 * as Rejected. The cancellation document and the rejection text come from the constructor and are
 * shared by these methods.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Edo.Repository.Xml.Format.UVUTOCH;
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
    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.Common;
    using LANBEREL.Utility.Crypto.Extensions;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Utility.Extensions.StreamExtensions;

    /// <summary>
    /// Отправка отказа от аннулирования
    /// </summary>
    internal class RejectCancellationProcessor : BasePackageExchangeProcessor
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
        /// Причина отказа от аннулирования
        /// </summary>
        private readonly string _rejectText;

        /// <summary>
        /// rejectText is not checked here; it goes unchanged into the ТекстУведУточ element of the
        /// notice.
        /// </summary>
        public RejectCancellationProcessor(IDocument cancellationDoc, string rejectText,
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
            _rejectText = rejectText;
            _docSummaryService = docSummaryService;
        }

        protected override INewPackageBuilder ConfigurePackageBuilder(IDocumentExchange docEx)
        {
            INewPackageBuilder fileBuilder = _packageBuildService.GetBuilderBy(docEx.Type)
                .CreateNew<NoteSignRejectPackage>();

            // The numeric code and the string form of RejectCancellation must match the
            // transaction type used in CreateDocuments.
            fileBuilder.SetupExchange(docEx.Type, docEx.ExchangeGuid,
                (int)TransactionType.RejectCancellation,
                TransactionType.RejectCancellation.ToStringValue(),
                docEx.GroupExchangeIdentifier);

            fileBuilder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);
            // The own connection is always the sender with the fixed role Supplier; the target
            // party is the receiver, with a role from the role detector.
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
            // An existing RejectCancellation transaction is reused, so a repeated call adds no
            // duplicate transaction.
            IDocExTransaction tran = docExchange.RelatedTransactions.FirstOrDefault(t =>
                t.Type == TransactionType.RejectCancellation);

            if (tran == null)
            {
                // A new transaction is outgoing and starts as Awaiting, with the type also passed
                // as a byte; the next step sets it to Delivered straight away.
                tran = docExchange.AddTransaction(conn.Email, party.Email, string.Empty,
                    string.Empty, TransactionDirection.Out, TransactionStatus.Awaiting,
                    TransactionType.RejectCancellation,
                    (byte)TransactionType.RejectCancellation);
            }

            tran.Status = TransactionStatus.Delivered;

            // Only a ConfirmationCancellation transaction that is still Awaiting is looked up. One
            // that has already been delivered stays on the exchange.
            IDocExTransaction tranMark = docExchange.RelatedTransactions.FirstOrDefault(t =>
                t.Type == TransactionType.ConfirmationCancellation &&
                t.Status == TransactionStatus.Awaiting);

            if (tranMark != null)
            {
                // The awaiting confirmation is taken out of the exchange's transactions, so the
                // exchange does not carry both an agreement and a rejection. Except also returns
                // each remaining transaction only once.
                docExchange.RelatedTransactions = docExchange.RelatedTransactions.Except(
                    new IDocExTransaction[] { tranMark });
            }

            // The signer's position and name are parsed from the subject of the company's CEO
            // certificate. The Try methods' results are not checked, and the out values go
            // straight into the Подписант block.
            string CeoPosition;
            conn.Company.CeoCertificate.TryGetPositionFromSubject(out CeoPosition);

            string CeoSurname, CeoName, CeoMiddleName;
            conn.Company.CeoCertificate.TryGetNamesFromSubject(out CeoSurname, out CeoName,
                out CeoMiddleName);

            // отказ от аннулирования
            IDocument outDocument =
                _dalFacade.Repositories.DocumentRepository.CreateNew().Configure(
                    string.Empty, string.Empty, string.Empty, System.DateTime.UtcNow,
                    DocumentType.RejectCancellation, false)
                    .AssociateWithConnection(conn)
                    .AssociateWithContractingParty(party)
                    .AssociateWithTransaction(tran).Done();

            // The document returned by TransformDocumentName replaces the local reference. The
            // ИдФайл of the notice is taken from that document's name without its extension, so
            // this call must come before the notice is built.
            outDocument = TransformDocumentName(conn, party, outDocument);

            // In the notice, ОтпрДок describes the party passed in and УчастЭДО describes the own
            // connection. Time and date come from the cancellation document's CreationDate as
            // "HH.mm.ss" and "dd.MM.yyyy", so 14:05:09 gives "14.05.09". ЭЦППолФайл holds the
            // first signature of that document as Base64, or an empty string if it has none.
            Файл rejectCancellationDocument = new Файл
            {
                ИдФайл =
                    System.IO.Path.GetFileNameWithoutExtension(outDocument.Name),
                ВерсПрог = string.Format("{0} {1}", _varResources.XTaxSystem,
                    _varResources.ProductVersion),
                Документ = new ФайлДокумент
                {
                    КНД = ФайлДокументКНД.Item1175018,
                    ОтпрДок = new СвУчастЭДО
                    {
                        ИдУчастЭДО = party.AbonentIdentifier.ToString(),
                        Item = GetPartyInfo(party.LegalInfo)
                    },
                    СвУведУточ = new ФайлДокументСвУведУточ
                    {
                        ВремяПол =
                            _cancellationDoc.CreationDate.ToString("HH.mm.ss"),
                        ДатаПол =
                            _cancellationDoc.CreationDate.ToString("dd.MM.yyyy"),
                        СведПолФайл = new ФайлДокументСвУведУточСведПолФайл
                        {
                            ИмяПостФайла = System.IO.Path.GetFileNameWithoutExtension(
                                _cancellationDoc.OriginalName),
                            ЭЦППолФайл = _cancellationDoc.DocumentSignatures.Any()
                            ? Convert.ToBase64String(
                                _cancellationDoc.DocumentSignatures.First().Content.ReadAllBytes())
                            : string.Empty
                        },
                        ТекстУведУточ = _rejectText
                    },
                    УчастЭДО = new СвУчастЭДО
                    {
                        ИдУчастЭДО = conn.AbonentIdentifier,
                        Item = GetConnectionInfo(conn)
                    },
                    Подписант = new ФайлДокументПодписант
                    {
                        Должность = CeoPosition,
                        ФИО = new ФИОТип
                        {
                            Имя = CeoName,
                            Отчество = CeoMiddleName,
                            Фамилия = CeoSurname
                        }
                    }
                }
            };

            // Old content is removed first, so no earlier bytes are left around the new XML.
            outDocument.ClearContent();
            // The notice is serialized in Windows-1251 and the whole result is written as the
            // document content.
            outDocument.Content.WriteData(
                _serializationService.Serialize(rejectCancellationDocument,
                    Encodings.Windows1251).ReadAllBytes());
            // The stream is rewound so that the next reader starts at the first byte and not at
            // the end of what was just written.
            outDocument.Content.Position = 0;

            // The related exchange member only has its state changed in memory; no save is shown
            // here.
            IEdoExchangeMember entity = _docSummaryService.GetCancellingDocument(_cancellationDoc, docExchange);
            entity.CancellationState = CancellationState.Rejected;

            creatingStatus = DocumentCreatingStatus.Success;

            return new[] { outDocument };
        }

        protected override string GetTopDocumentIdentifier(IDocumentExchange exchange)
        {
            // Without the cancellation document's in-package id, the package has no top document
            // to refer to, so the send fails with a plain Exception.
            if (!_cancellationDoc.InPackageId.HasValue)
            {
                throw new System.Exception("У ПОА не заполнен его идентификатор в пакете");
            }
            else
            {
                return _cancellationDoc.InPackageId.Value.ToString("N");
            }
        }

        #region get Личные данные

        /// <summary>
        /// Maps the counterparty's legal data to the participant block of the notice. Every law
        /// type other than Individual is written as an organisation with INN, KPP and name.
        /// </summary>
        private object GetPartyInfo(ILegalInfo abn)
        {
            if (abn.PartyLawType != LawType.Individual)
            {
                return new СвУчастЭДОЮЛ
                {
                    ИННЮЛ = abn.Inn,
                    КПП = abn.Kpp,
                    НаимОрг = abn.OrganizationName
                };
            }
            else
            {
                // An individual is written with a personal INN and a full name instead of KPP and
                // an organisation name.
                return new СвУчастЭДОИП
                {
                    ИННФЛ = abn.Inn,
                    ФИО = new ФИОТип
                    {
                        Имя = abn.FirstName,
                        Фамилия = abn.LastName,
                        Отчество = abn.MiddleName
                    }
                };
            }
        }
        
        /// <summary>
        /// Maps the own company to the participant block. Only TaxpayerTypeEnum.Organization gives
        /// the organisation form, and any other taxpayer type gets the individual form.
        /// </summary>
        private object GetConnectionInfo(IConnection connection)
        {
            if (connection.Company.TaxpayerType == TaxpayerTypeEnum.Organization)
            {
                // KPP is read through GetKppWithCheck and not straight from the company record.
                return new СвУчастЭДОЮЛ
                {
                    ИННЮЛ = connection.Company.InnString,
                    КПП = connection.GetKppWithCheck(),
                    НаимОрг = connection.Company.CompanyFullName
                };
            }
            else
            {
                // For a non-organisation, the name parts come from the company record itself.
                return new СвУчастЭДОИП
                {
                    ИННФЛ = connection.Company.InnString,
                    ФИО = new ФИОТип
                    {
                        Имя = connection.Company.FirstName,
                        Фамилия = connection.Company.LastName,
                        Отчество = connection.Company.MiddleName
                    }
                };
            }
        }

        #endregion
    }
}
