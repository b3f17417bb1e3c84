/*
 * Makes sure an incoming package has a document exchange to belong to. It looks for an exchange of
 * the current connection that carries the package's exchange GUID, and only when none exists does
 * it build one through the exchange factory and put it in the action environment under
 * TargetExchange. Building an exchange needs a contracting party for the sender's abonent
 * identifier. When the repository has none, the party is created from the sender block of the
 * invitation XML carried as a main document of the package, given an accepted route to the
 * connection, and saved before the exchange is created.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Misc;

using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

#endregion

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    /// <summary>
    /// Создает документооборот с автоматическим приглашением контрагента, если его нет
    /// </summary>
    public class CreateInvitationExchangeIfNeed : ProcessAction
    {
        /// <summary>
        /// Выполнить действие
        /// </summary>
        /// <param name="context">Контекст действия</param>
        public override void Execute(ActionContext context)
        {
            var dalFacade = context.Environment.GetData<IEdoDalFacade>(ExchangeActionsContextParams.DalFacade.ToStringValue());
            var targetConn = context.Environment.GetData<IConnection>(ExchangeActionsContextParams.Connection.ToStringValue());
            var wcfFactory = context.Environment.GetData<IWcfFactory>(ExchangeActionsContextParams.WcfFactory.ToStringValue());

            // The query filters by both the connection identifier and the package's exchange GUID,
            // so an exchange with the same GUID on another connection does not count as existing.
            var queryExchange = new EdoExchangeQueryParam { RelatedConnectionsIdentifiers = new List<string> { targetConn.Identifier.ToString() }, ExchangeGuids = new List<string> { context.InputBuilder.PackageDescription.ExchangeGuid } };

            var possibleLeft = dalFacade.Repositories.DocumentExchangeRepository.Query(queryExchange).FirstOrDefault();

            // When a matching exchange exists, the action returns without writing TargetExchange
            // and leaves whatever the environment already holds under that key.
            if (possibleLeft.IsNotNull()) {
                return;    
            }

            var targetExchange = CreateNewExchange(context, dalFacade, targetConn, wcfFactory);
            context.Environment.PutData<IDocumentExchange>(ExchangeActionsContextParams.TargetExchange.ToStringValue(), targetExchange);
        }

        /// <summary>
        /// Создать новый обмен по приглашению
        /// </summary>
        /// <param name="context">Контекст обработки</param>
        /// <param name="dalFacade">Фасад доступа к данным</param>
        /// <param name="targetConn">Компания получателя документооборота</param>
        /// <param name="wcfFactory">Фабрика WCF-сервисов</param>
        /// <returns>Созданный обмен</returns>
        private IDocumentExchange CreateNewExchange(ActionContext context, IEdoDalFacade dalFacade, IConnection targetConn, IWcfFactory wcfFactory)
        {
            var exchangeFactory = context.Environment.GetData<IDocExFactory>(ExchangeActionsContextParams.ExchangeFactory.ToStringValue());
            // The package's exchange type string is matched against enum descriptions with
            // culture-invariant comparison, and the result selects the creator from the factory.
            var exType = context.InputBuilder.PackageDescription.ExchangeType.FromDescription<LANBEREL.Edo.Repository.Enums.DocumentExchangeType>(StringComparison.InvariantCulture);
            // The creator is asked for a non-output exchange through IsOutput set to false.
            var args = new Dictionary<ExchangeCreateParam, object> { { Enums.ExchangeCreateParam.IsOutput, false } };
            var exCreator = exchangeFactory.GetDocExchangeCreator(exType, targetConn, args);


            var senderAbonentIdentifier = context.InputBuilder.PackageDescription.Sender.Identifier;

            // The sender's abonent identifier is the key for finding the counterparty, and only
            // the first match is used.
            var targetEntity = dalFacade.Repositories.ContractingPartyRepository
                                        .Query(new EdoContractorQueryParam { AbonentIdentifier = senderAbonentIdentifier })
                                        .FirstOrDefault();
			
			// Only an unknown sender leads to parsing the invitation; a known contracting party is
			// reused as it is, without updating its details or routes.
			if (targetEntity.IsNull()) { 

            // The invitation is the first package document whose type is among the transaction
            // rule's main documents, and its file is then taken from the built package by name.
            var invite = context.InputBuilder.PackageDescription.AnyFirstDocumentByType(context.Environment.TransactionRule.MainDocuments);

                var inviteFile = context.InputBuilder.GetResult().GetFile(invite.File.Name);

                var ser = new XmlSerializer(typeof(Приглашение));

                // The file stream is deserialized directly into Приглашение, and its ОргОтпр block
                // supplies the INN, name and KPP used below.
                var xmlContentInvite = (Приглашение)ser.Deserialize(inviteFile.ContentAsStream);


                // OrganizationHelper classifies the sender by INN. A legal party is stored with
                // INN, name, KPP and an empty last argument, and any other type goes to the
                // individual branch.
                if (OrganizationHelper.GetOrgType(xmlContentInvite.ОргОтпр.ИНН) == OrganizationType.LegalPartyType) {
                    targetEntity = dalFacade.Repositories.ContractingPartyRepository
                                        .CreateNew()
                                        .SetAbonentLegal(
                                              xmlContentInvite.ОргОтпр.ИНН,
                                              xmlContentInvite.ОргОтпр.НаимОрг,
                                              xmlContentInvite.ОргОтпр.КПП,
                                              string.Empty
                                          )
                                        .Done();
                }  else {
                        // For an individual, the НаимОрг text is handed to FioEntity, whose Имя,
                        // Фамилия and Отчество fill the name parts.
                        var fioEntity = new FioEntity(xmlContentInvite.ОргОтпр.НаимОрг);

                        targetEntity = dalFacade.Repositories.ContractingPartyRepository
                                       .CreateNew()
                                       .SetAbonentIndividual(
                                             xmlContentInvite.ОргОтпр.ИНН,
                                             fioEntity.Имя,
                                             fioEntity.Фамилия,
                                             fioEntity.Отчество,
                                             String.Empty
                                         )
                                       .Done();
                }

                // The abonent identifier is set to the package sender's, so the next lookup by
                // sender finds this party. The Accepted route ties the party to the receiving
                // connection before it is saved.
                targetEntity.AbonentIdentifier = senderAbonentIdentifier;
                targetEntity.AddRoute(targetConn.Identifier, ContractorRouteState.Accepted);

                dalFacade.Repositories.ContractingPartyRepository.Save(targetEntity);
			}

            // The exchange is created for the party with an empty document list, so no documents
            // are attached here.
            var result = exCreator.For(targetEntity).Create(new List<IDocument>());
            result.AssociatedConnection = targetConn;
            // The package's exchange GUID, which Execute matches on, and its group identifier are
            // copied in. The exchange starts with status Started and a local-time StartDate.
            result.ExchangeGuid = context.InputBuilder.PackageDescription.ExchangeGuid;
            result.Status = DocumentExchangeStatus.Started;
            result.StartDate = DateTime.Now;
			result.GroupExchangeIdentifier = context.InputBuilder.PackageDescription.GroupExchangeIdentifier;
            return result;
        }

    }
}
