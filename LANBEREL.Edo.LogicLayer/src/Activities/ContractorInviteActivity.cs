/*
 * Creates or accepts an invitation between the user's connection and a contractor, then records a
 * route that waits for confirmation. InnerRun first throws if the contractor already has a route
 * for this connection. It then opens one read-write unit-of-work scope. If an invitation exchange
 * already exists, it runs the accept-invitation processor on it; otherwise it builds an invitation
 * XML document, wraps it in a new exchange, and runs the injected sign activity and then the
 * create-message activity on it. A halt at any step halts this activity and returns before Commit.
 * Otherwise the exchange and the contractor, with its new route, are saved and the scope is
 * committed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using FioEntity = LANBEREL.Repository.FioEntity;
using TaxpayerTypeEnum = LANBEREL.Repository.Enums.TaxpayerTypeEnum;

namespace LANBEREL.Edo.LogicLayer.Activities
{
    internal class ContractorInviteActivity : Activity, IActivity
    {
        private readonly IEdoUoWService _uowService;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IDocExFactory _exchangesFactory;
        private readonly IExchangeUserProcessingFactory _exchangeUserProcessingFactory;
        /// <summary>
        /// Builds the signing activity for an exchange and a certificate; InnerRun passes the
        /// company's CEO certificate.
        /// </summary>
        private readonly Func<IDocumentExchange, System.Security.Cryptography.X509Certificates.X509Certificate2, IActivity> _getSignActivityFunc;
        /// <summary>
        /// Builds the activity that turns the exchange into a message; InnerRun calls it only after
        /// signing has not halted.
        /// </summary>
        private readonly Func<IDocumentExchange, IActivity> _getCreateMessageActivityFunc;
        /// <summary>
        /// The contractor and connection that the new route joins; both are fixed at construction
        /// and used for every lookup and save below.
        /// </summary>
        private readonly IContractingParty _contractor;
        private readonly IConnection _connection;

        public ContractorInviteActivity(IEdoUoWService uowService, 
            IEdoDalFacade dalFacade, 
            IDocExFactory exchangesFactory, 
            IExchangeUserProcessingFactory exchangeUserProcessingFactory, 
            Func<IDocumentExchange, System.Security.Cryptography.X509Certificates.X509Certificate2, IActivity> getSignActivityFunc,
            Func<IDocumentExchange, IActivity> getCreateMessageActivityFunc, 
            IContractingParty contractor, IConnection connection)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _exchangesFactory = exchangesFactory;

            _exchangeUserProcessingFactory = exchangeUserProcessingFactory;
            _getSignActivityFunc = getSignActivityFunc;
            _getCreateMessageActivityFunc = getCreateMessageActivityFunc;
            _contractor = contractor;
            _connection = connection;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Duplicate guard: a route whose ConnectionIdentifier equals this connection's
            // identifier makes the run throw before any scope opens or anything is saved.
            if (_contractor.Routes.Any(r => r.ConnectionIdentifier == _connection.Identifier))
                throw new Exception($"У контрагента {_contractor.AbonentIdentifier} уже есть маршрут для {_connection.AbonentIdentifier}");

            // All reads and writes below share this scope. Every halt path returns before the
            // Commit at the end.
            using (var _ = _uowService.GetReadWriteScope(false))
            {
                progress.ReportProgress("Создание приглашения...");
                var docExchangeRep = _dalFacade.Repositories.DocumentExchangeRepository;
                // Looks for an Invitation exchange already linked to this contractor and this
                // connection; FirstOrDefault yields the first match, or null if none exists.
                var сhosenExchange = docExchangeRep
                     .Query(new EdoExchangeQueryParam
                     {
                         ContractorIdentifier = _contractor.Identifier.ToString(),
                         RelatedConnectionsIdentifiers = new List<string> {_connection.Identifier.ToString()},
                         Types = new List<DocumentExchangeType>{DocumentExchangeType.Invitation},
                     })
                     .FirstOrDefault();

                // An existing invitation is accepted instead of creating a second one. If the
                // accept processor halts, this activity halts and nothing below runs.
                if (сhosenExchange != null)
                {
                    var acceptInvite = _exchangeUserProcessingFactory.GetAcceptInvitationProcessor();
                    acceptInvite.Run(сhosenExchange);
                    if(acceptInvite.IsHalted)
                    {
                        Halt();
                        return;
                    }
                }
                else
                {
                    // Builds the invitation payload: the sender is this connection's company and
                    // the recipient is the contractor. The sender's KPP is filled only for
                    // organizations and the recipient's only for legal parties. For a non-legal
                    // contractor the name is built from last, first and middle name.
                    var d = new Приглашение
                    {
                        ДатаОтправки = DateTime.UtcNow,
                        Тип = ТипЗапроса.Запрос,
                        ОргОтпр =
                            new Организация
                            {
                                Ид = _connection.AbonentIdentifier,
                                ИНН = _connection.Company.InnString,
                                НаимОрг = _connection.Company.Title,
                                КПП =
                                    _connection.Company.TaxpayerType == TaxpayerTypeEnum.Organization
                                        ? ConnectionHelper.GetKppWithCheck(_connection)
                                        : null
                            },
                        ОргПол =
                            new Организация
                            {
                                Ид = _contractor.AbonentIdentifier,
                                ИНН = _contractor.LegalInfo.Inn,
                                КПП = _contractor.LegalInfo.PartyLawType == LawType.Legal ? _contractor.LegalInfo.Kpp : null,
                                НаимОрг = _contractor.LegalInfo.PartyLawType == LawType.Legal
                                    ? _contractor.LegalInfo.OrganizationName
                                    : new FioEntity(_contractor.LegalInfo.LastName, _contractor.LegalInfo.FirstName,
                                        _contractor.LegalInfo.MiddleName).ToString()
                            }
                    };

                    // Creates the document record named description.xml with the Invitation type
                    // and the payload's send date, and links it to both the connection and the
                    // contractor before any content is written.
                    var doc = _dalFacade.Repositories.DocumentRepository
                        .CreateNew()
                        .Configure("description.xml",
                            "description.xml",
                            DocumentType.Invitation.ToDescription(),
                            d.ДатаОтправки,
                            DocumentType.Invitation, true)
                        .AssociateWithConnection(_connection)
                        .AssociateWithContractingParty(_contractor)
                        .Done();
                    // Serializes the payload into the content stream and then rewinds it to 0, so
                    // later readers start at the beginning of the XML rather than at its end.
                    new XmlSerializer(typeof (Приглашение)).Serialize(doc.Content, d);
                    doc.Content.Position = 0;

                    // Creates a new exchange holding only this document, addressed to the
                    // contractor the document was just linked to.
                    сhosenExchange = _exchangesFactory.GetDocExchangeCreator(new List<IDocument> {doc})
                        .For(doc.AssociateContractingParty)
                        .Create(doc);

                    // The new exchange forms its own group: its group identifier is set to its own
                    // identifier.
                    сhosenExchange.GroupExchangeIdentifier = сhosenExchange.Identifier.ToString();
                    var signActivity = _getSignActivityFunc.Invoke(сhosenExchange,_connection.Company.CeoCertificate);

                    signActivity.Run(progress);

                    if (signActivity.IsHalted)
                    {
                        Halt();
                        return;
                    }

                    // Message creation runs only after signing finished without a halt.
                    var createMessageActivity = _getCreateMessageActivityFunc.Invoke(сhosenExchange);

                    createMessageActivity.Run(progress);

                    if (createMessageActivity.IsHalted)
                    {
                        Halt();
                        return;
                    }
                }

                // Both branches arrive here with a non-null exchange, either the one found or the
                // one just created and processed.
                docExchangeRep.Save(сhosenExchange);
   
                // The route starts as WaitingConfirm; the contractor is saved after the
                // exchange inside the same scope.
                _contractor.AddRoute(_connection.Identifier, ContractorRouteState.WaitingConfirm);
                _dalFacade.Repositories.ContractingPartyRepository.Save(_contractor);

                _.Commit();
            }
        }
    }
}
