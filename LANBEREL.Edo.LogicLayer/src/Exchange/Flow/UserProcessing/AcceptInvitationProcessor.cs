/*
 * Builds the outgoing package that answers an operator invitation within a document exchange.
 * ConfigurePackageBuilder fills the package header and participants, and CreateDocuments records a
 * committed outgoing transaction and a description.xml document holding a serialized Приглашение
 * with Тип Запрос. Both methods call GetNewInvitationType, which recomputes the transaction type
 * each time from the current committed or in-action transactions. The type is either a fresh
 * OperatorInvitation or a ResultInvitationAccept.
 */
using Edo.Repository.Xml;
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
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
	internal class AcceptInvitationProcessor : BasePackageExchangeProcessor
	{
		/// <summary>
		/// Read only for XTaxSystem, which is passed to SetupVersions as the second version value.
		/// </summary>
		private readonly IVariableResources _varResources;

		public AcceptInvitationProcessor(IPackageBuildService packBuildService, IEdoDalFacade dalFacade,
			IPackagingService packagingService, IPackageFileFacadeService packFileService,
			ISerializationService serializationService, IDocumentTransformFactory docTransformFactory,
			IVariableResources varResources, ICounterAgentWcfService contractorsService)
			: base(packBuildService, dalFacade, packagingService, packFileService, serializationService, docTransformFactory, contractorsService)
		{
			_varResources = varResources;
		}

		protected override INewPackageBuilder ConfigurePackageBuilder(IDocumentExchange docEx)
		{
			// The type is resolved before the builder is created so that the exchange header
			// carries both its numeric value and its ToStringValue form.
			var newInvitationType = GetNewInvitationType(docEx);
			var packageBuilder = _packageBuildService.GetBuilderBy(DocumentExchangeType.Invitation).CreateNew(new DefaultPackage(DocumentType.Invitation));

			packageBuilder.SetupExchange(DocumentExchangeType.Invitation, docEx.ExchangeGuid, (int)newInvitationType, newInvitationType.ToStringValue(), docEx.GroupExchangeIdentifier);

			packageBuilder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);

			// The connection side is always the sender (Seller role) and the target contracting
			// party the receiver (Buyer role).
			var senderId = docEx.AssociatedConnection.AbonentIdentifier;

			var receiverId = docEx.TargetContractingParty.AbonentIdentifier;

			packageBuilder.SetupParticipants(ParticipantRole.Seller, senderId, ParticipantRole.Buyer, receiverId);

			return packageBuilder;
		}

		protected override IEnumerable<IDocument> CreateDocuments(IConnection conn, IContractingParty party, IDocumentExchange docExchange, out DocumentCreatingStatus creatingStatus)
		{
			// Recomputed here rather than shared with ConfigurePackageBuilder, so it reflects the
			// transaction states at the moment this method runs.
			var newTransactionType = GetNewInvitationType(docExchange);

			// A non-committed transaction of the same type is reused, so a retried call does not
			// add a second one. A new transaction is added only when every existing one of this
			// type is already committed.
			var newTransaction =
				docExchange.RelatedTransactions.FirstOrDefault(t => t.Type == newTransactionType && t.Status != TransactionStatus.Commited);
			if (newTransaction == null)
				newTransaction = docExchange.AddTransaction(conn.Email, party.Email, string.Empty, string.Empty,
					TransactionDirection.Out, TransactionStatus.Created, newTransactionType, (byte)newTransactionType);

			// Once committed, this transaction counts in the history that GetNewInvitationType
			// reads on later calls.
			newTransaction.Status = TransactionStatus.Commited;
			newTransaction.Direction = TransactionDirection.Out;

			var documents = new List<IDocument>();

			// The document is tied to the connection, the party and the transaction before any
			// content is written to it.
			var newInvitation = _dalFacade.Repositories.DocumentRepository.CreateNew().
			    Configure("description.xml", "description.xml", string.Empty, DateTime.UtcNow, DocumentType.Invitation, false)
				.AssociateWithConnection(conn)
				.AssociateWithContractingParty(party)
				.AssociateWithTransaction(newTransaction)
				.Done();

            // The sender's КПП is set only when the company's TaxpayerType is Organization. For
            // the receiver, КПП and НаимОрг come from LegalInfo when LawType is Legal. Otherwise
            // КПП is null and the name is built from the last, first and middle names through
            // FioEntity.
            var invitation = new Приглашение
            {
                ДатаОтправки = DateTime.UtcNow,
                Тип = ТипЗапроса.Запрос,
                ОргОтпр = new Организация()
                {
                    Ид = conn.AbonentIdentifier,
                    ИНН = conn.Company.InnString,
                    НаимОрг = conn.Company.Title,
                    КПП = conn.Company.TaxpayerType == TaxpayerTypeEnum.Organization ? conn.GetKppWithCheck() : null
                },
                ОргПол = new Организация()
                {
                    Ид = party.AbonentIdentifier,
                    ИНН = party.LegalInfo.Inn,
                    КПП = party.LegalInfo.PartyLawType == LawType.Legal ? party.LegalInfo.Kpp : null,
                    НаимОрг = party.LegalInfo.PartyLawType == LawType.Legal ? party.LegalInfo.OrganizationName : new FioEntity(party.LegalInfo.LastName, party.LegalInfo.FirstName, party.LegalInfo.MiddleName).ToString(),
                }
            };

            new XmlSerializer(typeof(global::Edo.Repository.Xml.Приглашение)).Serialize(newInvitation.Content, invitation);
			// Rewinds the stream that serialization left at its end, so later readers of Content
			// start at the beginning instead of reading nothing.
			newInvitation.Content.Position = 0;
			documents.Add(newInvitation);

			// There is no failure branch. Any error surfaces only as an exception, for example
			// from GetNewInvitationType.
			creatingStatus = DocumentCreatingStatus.Success;

			return documents;
		}

		private TransactionType GetNewInvitationType(IDocumentExchange docExchange)
		{
			// Only Commited and InAction transactions count. They are sorted newest first, so each
			// FirstOrDefault below yields the latest match.
			var transactions = docExchange.RelatedTransactions
				.Where(t => t.Status == TransactionStatus.Commited || t.Status == TransactionStatus.InAction)
				.OrderByDescending(t => t.CreationDate)
				.ToArray();

			var initialInvitation = transactions.FirstOrDefault(t => t.Type == TransactionType.OperatorInvitation);
			// Throws when the exchange has no committed or in-action OperatorInvitation at all.
			if (initialInvitation == null)
				throw new Exception("В ДО не найдено инициирующее приглашение");

			var lastNotificationOrRequest = transactions.FirstOrDefault(t => t.Type == TransactionType.ResultInvitationReject || t.Type == TransactionType.ResultInvitationRequest);

			// Example: an invitation at 10:00 and a reject at 10:05 give OperatorInvitation. An
			// invitation at 10:10 after that reject, or no reject or request at all, gives
			// ResultInvitationAccept. Equal timestamps give OperatorInvitation because the
			// comparison is >=.
			return lastNotificationOrRequest != null && lastNotificationOrRequest.CreationDate >= initialInvitation.CreationDate
				? TransactionType.OperatorInvitation
				: TransactionType.ResultInvitationAccept;
		}
	}
}
