/*
 * Turns a user's rejection of a signature on a counterparty document into an outgoing
 * clarification notice. ConfigurePackageBuilder prepares an XML NoteSignRejectPackage for the
 * exchange. CreateDocuments records a delivered clarifying-note transaction, drops a pending
 * obligatory-confirmation transaction, builds the Файл notice with the rejection reason and the
 * rejected file's signature, flags the attachment, and returns the serialized document.
 * GetTopDocumentIdentifier points the package at the rejected attachment. The reason and the
 * attachment are fixed per instance by the constructor.
 */
#region

using System.Linq;
using Edo.Repository.Xml.Format.UVUTOCH;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Exchange.Flow;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Misc;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ФИОТип = Edo.Repository.Xml.Format.UVUTOCH.ФИОТип;
using LANBEREL.Utility.Extensions.EnumExtensions;

#endregion

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing {
    /// <summary>
    /// Обработчик переданных данных для отвержения подписи чужого документа 
    /// </summary>
    internal class NoteSignRejectProcessor : BasePackageExchangeProcessor {
        /// <summary>
        /// This is the attachment whose signature is rejected. CreateDocuments reads its signature,
        /// name and creation date, and also changes its status and comment.
        /// </summary>
        private IAttachment _attachmentToSignReject;
        /// <summary>
        /// Decides the recipient's participant role when the package builder is configured.
        /// </summary>
        private readonly IRoleDetector _roleDetector;
        /// <summary>
        /// The rejection text goes into ТекстУведУточ and is also copied to the attachment's
        /// Comment.
        /// </summary>
        private string _rejectionReason;
        /// <summary>
        /// Supplies ВерсПрог for the notice and the tax-system version string for the package.
        /// </summary>
        private IVariableResources _varResources;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="rejectionReason">Причина отвержения подписи</param>
        /// <param name="attachmentToSignReject">Документ, для которого необходимо отвергнуть подпись</param>
        /// <param name="packBuildService">Сервис сборки пакетов</param>
        /// <param name="dalFacade">Фасад доступа к данным</param>
        /// <param name="varResources">Переменные продукта</param>
        /// <param name="packagingService">Сервис создания сообщений</param>
        /// <param name="packFileService">Сервис сохранения и чтения данных из флеш активити</param>
        /// <param name="serializationService">Сервис сериализации</param>
        /// <param name="docNameFactory">Фабрика трансформеров имен документов</param>
        /// <param name="roleDetector">Класс определения типа роли</param>
        /// <param name="contractorsService">сервис контрагентов</param>
        public NoteSignRejectProcessor(string rejectionReason, IAttachment attachmentToSignReject, IPackageBuildService packBuildService, IEdoDalFacade dalFacade, IVariableResources varResources, IPackagingService packagingService, IPackageFileFacadeService packFileService, ISerializationService serializationService, IDocumentTransformFactory docNameFactory, IRoleDetector roleDetector, ICounterAgentWcfService contractorsService)
            : base(packBuildService, dalFacade, packagingService, packFileService, serializationService, docNameFactory, contractorsService) {
            // Only the four values this class uses itself are kept here; all other services are
            // passed to the base constructor.
            _attachmentToSignReject = attachmentToSignReject;
            _rejectionReason = rejectionReason;
            _roleDetector = roleDetector;
            _varResources = varResources;
        }

        protected override INewPackageBuilder ConfigurePackageBuilder(IDocumentExchange docEx) {
            // The builder comes from the XML exchange-type service and is asked for a
            // NoteSignRejectPackage, whatever type the exchange itself has.
            var builder = _packageBuildService.GetBuilderBy(DocumentExchangeType.Xml).CreateNew<Repository.Package.NoteSignRejectPackage>();
            // The exchange GUID and group identifier tie the package to docEx. The value 9 and the
            // CLARIFYING_NOTE_TO_DOCUMENT type are the same ones CreateDocuments uses when it adds
            // the transaction.
            builder.SetupExchange(DocumentExchangeType.Xml, docEx.ExchangeGuid, 9, TransactionType.CLARIFYING_NOTE_TO_DOCUMENT.ToStringValue(), docEx.GroupExchangeIdentifier);
            builder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);
            // The own connection is the Sender, and the counterparty receives under whatever role
            // the role detector returns for this exchange.
            var mainPersonIdentifier = docEx.AssociatedConnection.AbonentIdentifier;
            var anotherPartySubscriberId = docEx.TargetContractingParty.AbonentIdentifier;
            builder.SetupParticipants(ParticipantRole.Sender, mainPersonIdentifier, _roleDetector.GetContractorRole(docEx), anotherPartySubscriberId);
            return builder;
        }

        protected override IEnumerable<IDocument> CreateDocuments(IConnection conn, IContractingParty party, IDocumentExchange docExchange, out DocumentCreatingStatus creatingStatus) {
			// An existing clarifying-note transaction is reused only while it is still Created.
			// Otherwise a new outgoing one is added between the connection's and the party's
			// e-mail addresses.
			var uvutochTransaction = docExchange.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.CLARIFYING_NOTE_TO_DOCUMENT && t.Status == TransactionStatus.Created);
			if (uvutochTransaction == null) {
				uvutochTransaction = docExchange.AddTransaction(conn.Email, party.Email, string.Empty, string.Empty, TransactionDirection.Out, TransactionStatus.Created, TransactionType.CLARIFYING_NOTE_TO_DOCUMENT, 9);
			}
			// The transaction is marked Delivered at once, so a later call finds no Created note
			// and adds another transaction.
			uvutochTransaction.Status = TransactionStatus.Delivered;

			// Only the first Created obligatory-confirmation transaction is removed, by replacing
			// RelatedTransactions with a sequence that excludes it.
			var check = docExchange.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.OBLIGATORY_CONFIRMATION && t.Status == TransactionStatus.Created);
			if (check != null) {
				docExchange.RelatedTransactions = docExchange.RelatedTransactions.Except(new[] { check });
			}

            var uvutoches = new List<IDocument>();
            // The notice is stored as an UNSTRUCTURED_DOCUMENT tied to the connection, the party
            // and the clarifying-note transaction, with empty name fields and a UTC timestamp.
            var uvutochDoc = _dalFacade.Repositories.DocumentRepository
                                       .CreateNew()
                                       .Configure(String.Empty, String.Empty, String.Empty, DateTime.UtcNow,
                                                  DocumentType.UNSTRUCTURED_DOCUMENT, false)
                                       .AssociateWithConnection(conn)
                                       .AssociateWithContractingParty(party).AssociateWithTransaction(uvutochTransaction)
                                       .Done();

            // The name transform runs before the XML is built because ИдФайл is taken from this
            // transformed name without its extension.
            uvutochDoc = this.TransformDocumentName(conn, party, uvutochDoc);

            // Only the first signature of the rejected attachment is embedded. When there are no
            // signatures, ЭЦППолФайл becomes an empty string.
            var firstsignature = _attachmentToSignReject.DocumentSignatures.FirstOrDefault();

            var position = string.Empty;
            // The signer's position for Подписант is read from the subject of the company's CEO
            // certificate.
            conn.Company.CeoCertificate.TryGetPositionFromSubject(out position);

            var subjectName = string.Empty;
            var subjectLastname = string.Empty;
            var subjectMiddlename = string.Empty;
            // Last, first and middle names come from the same certificate subject, in that order,
            // and fill the signer's ФИО.
            conn.Company.CeoCertificate.TryGetNamesFromSubject(out subjectLastname, out subjectName, out subjectMiddlename);

            // ОтпрДок describes the counterparty whose document was rejected, and УчастЭДО the own
            // connection. ВремяПол and ДатаПол come from the attachment's CreationDate, so a
            // 14:05:09 creation gives 14.05.09. ИмяПостФайла is the original attachment name
            // without its extension, and the signature is Base64 text of its raw bytes.
            var uvutoch = new Файл() {
                                         ИдФайл = Path.GetFileNameWithoutExtension(uvutochDoc.Name),
                                         ВерсПрог = _varResources.ProductVersion.ToString(),
                                         Документ = new ФайлДокумент() {
                                                                           КНД = ФайлДокументКНД.Item1175002,
															   ОтпрДок = new СвУчастЭДО()
																   {
                                                                       ИдУчастЭДО = party.AbonentIdentifier, 
                                                                       Item = this.GetPartyInfo(party.LegalInfo)
                                                                   },
                                                                           УчастЭДО =
                                                                               new СвУчастЭДО() {
                                                                                                    ИдУчастЭДО =
                                                                                                        conn.
                                                                                                        AbonentIdentifier,
                                                                                                    Item =
                                                                                                        GetConnectionInfo
                                                                                                            (conn)
                                                                                                },
                                                                           СвУведУточ =
                                                                               new ФайлДокументСвУведУточ() {
                                                                                                                ВремяПол =
                                                                                                                    _attachmentToSignReject
                                                                                                                    .
                                                                                                                    CreationDate
                                                                                                                    .ToString
                                                                                                                    ("HH.mm.ss"),
                                                                                                                ДатаПол =
                                                                                                                    _attachmentToSignReject
                                                                                                                    .
                                                                                                                    CreationDate
                                                                                                                    .ToString
                                                                                                                    ("dd.MM.yyyy"),
                                                                                                                СведПолФайл
                                                                                                                    =
                                                                                                                    new
                                                                                                                    ФайлДокументСвУведУточСведПолФайл
                                                                                                                    () {
                                                                                                                        ИмяПостФайла
                                                                                                                            =
                                                                                                                            Path.GetFileNameWithoutExtension
                                                                                                                            (_attachmentToSignReject
                                                                                                                                 .
                                                                                                                                 OriginalName),
                                                                                                                        ЭЦППолФайл
                                                                                                                            =
                                                                                                                            firstsignature
                                                                                                                            .IsNotNull
                                                                                                                            ()
                                                                                                                                ?
                                                                                                                                Convert
                                                                                                                                .
                                                                                                                                ToBase64String
                                                                                                                                (firstsignature
                                                                                                                                     .
                                                                                                                                     Content
                                                                                                                                     .
                                                                                                                                     ReadAllBytes
                                                                                                                                     ())
                                                                                                                                : string
                                                                                                                                    .
                                                                                                                                    Empty
                                                                                                                    },
                                                                                                                ТекстУведУточ
                                                                                                                    =
                                                                                                                    _rejectionReason
                                                                                                            },
                                                                           Подписант = new ФайлДокументПодписант() {
                                                                                                                       Должность =
                                                                                                                           position,
                                                                                                                       ФИО =
                                                                                                                           new
                                                                                                                           ФИОТип() {
                                                                                                                                        Имя =
                                                                                                                                            subjectName,
                                                                                                                                        Отчество
                                                                                                                                            =
                                                                                                                                            subjectMiddlename,
                                                                                                                                        Фамилия
                                                                                                                                            =
                                                                                                                                            subjectLastname
                                                                                                                                    }
                                                                                                                   }
                                                                       }
                };

            // The passed attachment is itself changed: it is flagged NeedsAttention and given the
            // reason as its comment.
            _attachmentToSignReject.AttachmentStatus = AttachmentStatus.NeedsAttention;
            _attachmentToSignReject.Comment = _rejectionReason;

            // The notice is serialized in Windows-1251 and written over any earlier content of the
            // new document.
            using (var ms = _serializationService.Serialize<Файл>(uvutoch, Encodings.Windows1251)) {
                uvutochDoc.ClearContent();
                uvutochDoc.Content.WriteData(ms.ReadAllBytes());
            }

            uvutoches.Add(uvutochDoc);

            // No path through this method reports a status other than Success.
            creatingStatus = DocumentCreatingStatus.Success;
            return uvutoches;
        }

        /// <summary>
        /// The package's top document is the rejected attachment's in-package identifier, formatted
        /// with the N specifier. An attachment without that identifier raises an exception.
        /// </summary>
        protected override string GetTopDocumentIdentifier(IDocumentExchange exchange) {
            if (!_attachmentToSignReject.InPackageId.HasValue) {
                throw new Exception("У отвергаемого документа не заполнен его идентификатор в пакете");
            }

            return _attachmentToSignReject.InPackageId.Value.ToString("N");
        }

        /// <summary>
        /// Any law type other than Individual gives the legal-entity block with INN, KPP and
        /// organisation name, and Individual gives the individual block. The cast to object gives
        /// both branches of the conditional one type.
        /// </summary>
        private object GetPartyInfo(ILegalInfo abn) {
            return abn.PartyLawType != DAL.Enums.LawType.Individual
                       ? new СвУчастЭДОЮЛ() {
                                                ИННЮЛ = abn.Inn,
                                                КПП = abn.Kpp,
                                                НаимОрг = abn.OrganizationName
                                            }
                       : (object)new СвУчастЭДОИП() {
                                                        // The individual block carries INN as ИННФЛ and a
                                                        // full name, with no KPP.
                                                        ИННФЛ = abn.Inn,
                                                        ФИО = new ФИОТип() {
                                                                               Имя = abn.FirstName,
                                                                               Отчество = abn.MiddleName,
                                                                               Фамилия = abn.LastName
                                                        }
                                                    };

        }

        /// <summary>
        /// The test here is the reverse of GetPartyInfo. Only TaxpayerType Organization gives the
        /// legal-entity block, with KPP from ConnectionHelper.GetKppWithCheck, and every other
        /// taxpayer type gives the individual block.
        /// </summary>
        private object GetConnectionInfo(IConnection connection) {
            return connection.Company.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization
                       ? new СвУчастЭДОЮЛ() {
                                                ИННЮЛ = connection.Company.InnString,
                                                КПП = ConnectionHelper.GetKppWithCheck(connection),
                                                НаимОрг = connection.Company.CompanyFullName
                                            }
                       : (object)new СвУчастЭДОИП() {
                                                        // For an individual connection, the INN string and
                                                        // the company's name fields fill ИННФЛ and ФИО.
                                                        ИННФЛ = connection.Company.InnString,
                                                        ФИО = new ФИОТип() {
                                                                               Имя = connection.Company.FirstName,
                                                                               Фамилия = connection.Company.LastName,
                                                                               Отчество = connection.Company.MiddleName
                                                                           }
                                                    };
        }
    }
}
