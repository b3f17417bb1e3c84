/*
 * Checks whether an exchange already exists for the current connection and the exchange GUID in
 * the incoming package description, and builds one only if not. The services it needs come from
 * the action environment by key. A new exchange gets its type from the package description and is
 * created with IsOutput set to false. Its counterparty is the package sender, created from EDO
 * server settings and saved locally if it isn't known yet. The result is stored in the environment
 * under TargetExchange for later actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using TORDALOR.Repository.EDO;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.FormInfrastructure;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Services;
using IEdoSearchParamEngineService = LANBEREL.Edo.FormInfrastructure.SearchParam.IEdoSearchParamEngineService;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    public class CreateExchangeIfNeeded : ProcessAction
    {
        public override void Execute(ActionContext context)
        {
            // These lookups expect earlier steps to have placed the DAL facade, target connection
            // and WCF factory in the environment under these keys.
            var dalFacade = context.Environment.GetData<IEdoDalFacade>(Enums.ExchangeActionsContextParams.DalFacade.ToStringValue());
            var targetConn = context.Environment.GetData<IConnection>(Enums.ExchangeActionsContextParams.Connection.ToStringValue());
            var wcfFactory = context.Environment.GetData<IWcfFactory>(Enums.ExchangeActionsContextParams.WcfFactory.ToStringValue());

            // An exchange must match both this connection's identifier (passed as a string) and
            // the package's exchange GUID.
            var query = new EdoExchangeQueryParam()
            {
                RelatedConnectionsIdentifiers = new List<string>() { targetConn.Identifier.ToString() },
                ExchangeGuids = new List<string>() { context.InputBuilder.PackageDescription.ExchangeGuid }
            };

            // If several rows match, only the first one returned is used.
            var targetExchange = dalFacade.Repositories.DocumentExchangeRepository.Query(query).FirstOrDefault();

            // When a matching exchange exists, the action ends without writing anything to the
            // environment.
            if (targetExchange.IsNotNull())
            {
                return;
            }

            // The new exchange is only put into the environment here; this action does not save it
            // through the repository.
            var newExchange = CreateNewExchange(context, dalFacade, targetConn, wcfFactory);
            context.Environment.PutData(Enums.ExchangeActionsContextParams.TargetExchange.ToStringValue(), newExchange);
        }

        private IDocumentExchange CreateNewExchange(ActionContext context, IEdoDalFacade dalFacade, IConnection targetConn, IWcfFactory wcfFactory)
        {
            var SettingsService = context.Environment.GetData<IEdoSettingsService>(Enums.ExchangeActionsContextParams.EDOSettingsService.ToStringValue());
            var serializationService = context.Environment.GetData<ISerializationService>(Enums.ExchangeActionsContextParams.SerializationService.ToStringValue());
            var exFactory = context.Environment.GetData<IDocExFactory>(Enums.ExchangeActionsContextParams.ExchangeFactory.ToStringValue());
            var wIdentityService = context.Environment.GetData<IWindowsIdentifyService>(Enums.ExchangeActionsContextParams.IdentityService.ToStringValue());

            // The package's exchange type text is mapped onto DocumentExchangeType by description,
            // using culture-invariant comparison.
            var exType = context.InputBuilder.PackageDescription.ExchangeType.FromDescription<DocumentExchangeType>(StringComparison.InvariantCulture);
            var createParams = new Dictionary<ExchangeCreateParam, object>();
            // IsOutput is false because the exchange is built from a package received from the
            // sender.
            createParams.Add(ExchangeCreateParam.IsOutput, false);

            var creator = exFactory.GetDocExchangeCreator(exType, targetConn, createParams);

            // The sender's identifier is looked up as the counterparty's abonent identifier.
            var targetPartId = context.InputBuilder.PackageDescription.Sender.Identifier;
            var targetPart = dalFacade.Repositories.ContractingPartyRepository.Query(new EdoContractorQueryParam()
            {
                AbonentIdentifier = targetPartId
            }).FirstOrDefault();

            // An unknown sender is built from server settings and saved before the exchange is
            // created, so that the exchange refers to a stored counterparty.
            if (targetPart.IsNull())
            {
                targetPart = CreateInnerContractingParty(context, dalFacade, targetConn, SettingsService, wcfFactory, targetPartId, targetPart);
                dalFacade.Repositories.ContractingPartyRepository.Save(targetPart);
            }

            // The exchange starts with an empty document list.
            var newExchange = creator.For(targetPart)
                .Create(new List<IDocument>());

            newExchange.AssociatedConnection = targetConn;
            newExchange.ExchangeGuid = context.InputBuilder.PackageDescription.ExchangeGuid;
            newExchange.Status = DocumentExchangeStatus.Created;
            // StartDate uses local time, not UTC.
            newExchange.StartDate = DateTime.Now;
            newExchange.GroupExchangeIdentifier = context.InputBuilder.PackageDescription.GroupExchangeIdentifier;
            // The first history record is NotProceeded and carries the current Windows user login.
            newExchange.CreateHistoryRecord(ActionType.NotProceeded, wIdentityService.GetCurrentUserLogin());
            return newExchange;
        }

        /// <summary>
        /// Whatever is passed in targetContrparty is replaced by a newly created party; the caller
        /// passes null.
        /// </summary>
        private IContractingParty CreateInnerContractingParty(ActionContext context, IEdoDalFacade dalFacade, IConnection targetConn,
            IEdoSettingsService SettingsService, IWcfFactory wcfFactory, string partyIdentifier, IContractingParty targetContrparty)
        {
            // Both proxies get the primary and alternative host and port from settings and are
            // disposed by the using blocks.
            using (var infoSrvProxy = wcfFactory.CreateInfoServiceProxy(SettingsService.EDOServerHost, SettingsService.EDOServerPort,
                  SettingsService.EDOServerAlternativeHost, SettingsService.EDOServerAlternativePort))
            {
                var serverMetadata = infoSrvProxy.Proxy.GetSelfPostServerInfo();
                var centralCert = new X509Certificate2(context.Environment.GetData<byte[]>(ExchangeActionsContextParams.PostServerCertificateData.ToStringValue()));

                using (var edoSrvProxy = wcfFactory.CreateEDOServiceProxy(
                                           SettingsService.EDOServerHost, SettingsService.EDOServerPort,
                                           SettingsService.EDOServerAlternativeHost,
                                           SettingsService.EDOServerAlternativePort))
                {
                    // The counterparty's settings are fetched from the EDO server by its code; if
                    // there are none, an exception is thrown and nothing is created.
                    AbonentSettingsDto targetContrpartySettings = edoSrvProxy.Proxy.GetEDOAbonentSettingsByCode(partyIdentifier);
                    if (targetContrpartySettings == null)
                    {
                        throw new Exception(string.Format("Не найден контрагент {0}", partyIdentifier));
                    }

                    // The new party is filled from the server settings, and its certificate data
                    // is passed to InstallToAll with the AddressBook store name.
                    targetContrparty = dalFacade.Repositories.ContractingPartyRepository.CreateNew().Done();
                    targetContrparty.FillFromSettings(targetContrpartySettings);
                    new X509Certificate2(targetContrpartySettings.CertData).InstallToAll("AddressBook");
                }
            }

            // The route to the target connection is added as Confirmed after both proxies have
            // been disposed.
            targetContrparty.AddRoute(targetConn.Identifier, ContractorRouteState.Confirmed);
            return targetContrparty;
        }
    }
}
