/*
 * Builds the outgoing package that breaks off an invitation exchange. The builder setup matches
 * acceptance, but the type string is fixed to ResultInvitationReject. CreateDocuments commits an
 * outgoing ResultInvitationReject transaction and drops a pending acceptance transaction from the
 * exchange. It then serializes a Приглашение with Тип Разрыв into a new description.xml document.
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
using LANBEREL.Utility.Extensions.EnumExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
	internal class RejectInvitationProcessor : BasePackageExchangeProcessor
	{
		/// <summary>
		/// Read only for XTaxSystem in SetupVersions.
		/// </summary>
		private readonly IVariableResources _varResources;

		public RejectInvitationProcessor(IPackageBuildService packBuildService, IEdoDalFacade dalFacade,
			IPackagingService packagingService, IPackageFileFacadeService packFileService,
			ISerializationService serializationService, IDocumentTransformFactory docTransformFactory,
			IVariableResources varResources, ICounterAgentWcfService contractorsService)
			: base(packBuildService, dalFacade, packagingService, packFileService, serializationService, docTransformFactory, contractorsService)
		{
			_varResources = varResources;
		}

		protected override INewPackageBuilder ConfigurePackageBuilder(IDocumentExchange docEx)
		{
			var packageBuilder = _packageBuildService.GetBuilderBy(DocumentExchangeType.Invitation).CreateNew(new DefaultPackage(DocumentType.Invitation));

			// The numeric exchange argument is the literal 50, and the string form comes from
			// ResultInvitationReject. Unlike the acceptance processor, nothing here depends on the
			// transaction history.
			packageBuilder.SetupExchange(DocumentExchangeType.Invitation, docEx.ExchangeGuid, 50, TransactionType.ResultInvitationReject.ToStringValue(), docEx.GroupExchangeIdentifier);

			packageBuilder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);

			var senderId = docEx.AssociatedConnection.AbonentIdentifier;

			var receiverId = docEx.TargetContractingParty.AbonentIdentifier;

			packageBuilder.SetupParticipants(ParticipantRole.Seller, senderId, ParticipantRole.Buyer, receiverId);

			return packageBuilder;
		}

		protected override IEnumerable<IDocument> CreateDocuments(IConnection conn, IContractingParty party, IDocumentExchange docExchange, out DocumentCreatingStatus creatingStatus)
		{
			// Reuses a non-committed reject transaction when one exists, so repeated calls do not
			// accumulate duplicates.
			var newTransaction =
				docExchange.RelatedTransactions.FirstOrDefault(
					t => t.Type == TransactionType.ResultInvitationReject && t.Status != TransactionStatus.Commited);
			if (newTransaction == null)
				newTransaction = docExchange.AddTransaction(conn.Email, party.Email, string.Empty, string.Empty,
					TransactionDirection.Out, TransactionStatus.Created, TransactionType.ResultInvitationReject, (byte)TransactionType.ResultInvitationReject);

			newTransaction.Status = TransactionStatus.Commited;
			newTransaction.Direction = TransactionDirection.Out;

			// Only the first non-committed ResultInvitationAccept is removed, and committed accept
			// transactions are kept. The exchange's RelatedTransactions is replaced by a new array
			// without that transaction, and the order of the remaining ones is preserved.
			var oldTransaction =
				docExchange.RelatedTransactions.FirstOrDefault(
					t => t.Type == TransactionType.ResultInvitationAccept && t.Status != TransactionStatus.Commited);
			if (oldTransaction != null)
				docExchange.RelatedTransactions = docExchange.RelatedTransactions.Except(new [] {oldTransaction}).ToArray();

			var documents = new List<IDocument>();

			var newInvitation = _dalFacade.Repositories.DocumentRepository.CreateNew()
				.Configure("description.xml", "description.xml", string.Empty, DateTime.UtcNow, DocumentType.Invitation, false)
				.AssociateWithConnection(conn)
				.AssociateWithContractingParty(party)
				.AssociateWithTransaction(newTransaction)
				.Done();

            // Built exactly as in acceptance, except for Тип Разрыв. Sender КПП depends on
            // TaxpayerType, and receiver КПП and name depend on LawType.
            var invitation = new Приглашение
            {
                ДатаОтправки = DateTime.UtcNow,
                Тип = ТипЗапроса.Разрыв,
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
			// Resets the stream to its start after serialization so the package reads the XML from
			// the beginning.
			newInvitation.Content.Position = 0;
			documents.Add(newInvitation);

			// Always reports Success, since no step here returns a failure status.
			creatingStatus = DocumentCreatingStatus.Success;

			return documents;
		}
	}
}
