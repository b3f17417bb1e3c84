/*
 * Runs the counterparty activities against mocks: ContractorInviteActivity, and
 * ContractorRemoveActivity joined to ContractorRejectInviteActivity. The constructor gives every
 * test the same sending connection with its company, the same counterparty, and one active route
 * on that connection, and has the unit-of-work service hand out one read-write scope. The invite
 * test captures the document's content stream to read the invitation XML back and records the
 * order in which the sign and message activities run. The removal tests go through Remove, which
 * wires up the connection and invitation queries the removal makes and the reject processor it
 * ends up using.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Edo.Repository.Xml;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Activities;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Moq;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    /// <summary>Counterparties: invite, reject an invitation and remove (the Contractor*Activity classes the activities set hands out).</summary>
    public class EdoContractorJobsTests
    {
        /// <summary>
        /// Its read-write scope is _scope, set up in the constructor; the tests verify Commit on
        /// it.
        /// </summary>
        readonly Mock<IEdoUoWService> _uow = new Mock<IEdoUoWService>();
        readonly Mock<IUnitOfWorkScope> _scope = new Mock<IUnitOfWorkScope>();
        /// <summary>
        /// DefaultValue.Mock makes each repository reached through Repositories a mock of its own,
        /// which Mock.Get later fetches to verify Save and Delete.
        /// </summary>
        readonly Mock<IEdoDalFacade> _dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
        readonly Mock<IExchangeUserProcessingFactory> _processors = new Mock<IExchangeUserProcessingFactory>();
        readonly Mock<IConnection> _connection = new Mock<IConnection>();
        readonly Mock<IContractingParty> _contractor = new Mock<IContractingParty>();
        /// <summary>
        /// The single route the counterparty holds in the refusal and removal tests; State is a
        /// tracked property that starts Active, so the state the activity sets can be read back.
        /// </summary>
        readonly Mock<IContractorRoute> _route = new Mock<IContractorRoute>();
        /// <summary>
        /// Every Run gets this same object, and the sign and message mocks record a step only when
        /// run with it.
        /// </summary>
        readonly IProgressReport _progress = new Mock<IProgressReport>().Object;

        public EdoContractorJobsTests()
        {
            var company = new Mock<ICompany>();
            company.SetupGet(c => c.InnString).Returns("7700000000");
            company.SetupGet(c => c.Title).Returns("Наша");
            company.SetupGet(c => c.TaxpayerType).Returns(TaxpayerTypeEnum.Organization);
            company.SetupGet(c => c.Codes.MainKpp).Returns("770001001");
            _connection.SetupGet(c => c.Identifier).Returns(Guid.NewGuid());
            _connection.SetupGet(c => c.AbonentIdentifier).Returns("2AL-SELF");
            _connection.SetupGet(c => c.Company).Returns(company.Object);
            _contractor.SetupGet(c => c.Identifier).Returns(Guid.NewGuid());
            _contractor.SetupGet(c => c.AbonentIdentifier).Returns("2AL-PARTNER");
            _contractor.SetupGet(c => c.LegalInfo.PartyLawType).Returns(LawType.Legal);
            _contractor.SetupGet(c => c.LegalInfo.Inn).Returns("7800000000");
            _contractor.SetupGet(c => c.LegalInfo.Kpp).Returns("780001001");
            _contractor.SetupGet(c => c.LegalInfo.OrganizationName).Returns("Партнер");
            // The route's connection identifier equals the connection's, so the route counts as
            // lying on that connection.
            _route.SetupGet(r => r.ConnectionIdentifier).Returns(_connection.Object.Identifier);
            _route.SetupProperty(r => r.State, ContractorRouteState.Active);
            // Only GetReadWriteScope(false) is set up; a call with true would get Moq's default of
            // null.
            _uow.Setup(u => u.GetReadWriteScope(false)).Returns(_scope.Object);
        }

        [Fact]
        public void Counterparty_Invite_WritesTheInvitationSignsAndSendsItAndOpensTheRoute()
        {
            // With no routes yet, the invitation is allowed to go ahead.
            _contractor.SetupGet(c => c.Routes).Returns(new IContractorRoute[0]);
            var content = new MemoryStream();
            var document = new Mock<IDocument>();
            document.SetupGet(d => d.Content).Returns(content);
            var builder = new Mock<IDocumentBuilder> { DefaultValue = DefaultValue.Mock };
            // The builder chain yields document only for an Invitation named description.xml tied
            // to this connection and counterparty; any other configuration would not return the
            // document whose Content stream is read back below.
            builder.Setup(b => b.Configure("description.xml", "description.xml", It.IsAny<string>(), It.IsAny<DateTime>(), DocumentType.Invitation, true)
                    .AssociateWithConnection(_connection.Object).AssociateWithContractingParty(_contractor.Object).Done())
                .Returns(document.Object);
            _dal.Setup(f => f.Repositories.DocumentRepository.CreateNew()).Returns(builder.Object);
            var exchange = new Mock<IDocumentExchange>();
            exchange.SetupGet(e => e.Identifier).Returns(Guid.NewGuid());
            exchange.SetupProperty(e => e.GroupExchangeIdentifier);
            var exchanges = new Mock<IDocExFactory> { DefaultValue = DefaultValue.Mock };
            // Whatever documents and party are passed, creating the exchange from document returns
            // exchange, whose GroupExchangeIdentifier is a tracked property.
            exchanges.Setup(f => f.GetDocExchangeCreator(It.IsAny<IEnumerable<IDocument>>()).For(It.IsAny<IContractingParty>()).Create(document.Object))
                .Returns(exchange.Object);
            var steps = new List<string>();
            var sign = new Mock<IActivity>();
            sign.Setup(a => a.Run(_progress)).Callback(() => steps.Add("sign"));
            var message = new Mock<IActivity>();
            message.Setup(a => a.Run(_progress)).Callback(() => steps.Add("message"));

            // The two factories return the sign and message activities only for exchange, so their
            // recorded steps show that the activity passed on the exchange it created.
            new ContractorInviteActivity(_uow.Object, _dal.Object, exchanges.Object, _processors.Object,
                (ex, cert) => ex == exchange.Object ? sign.Object : null, ex => ex == exchange.Object ? message.Object : null,
                _contractor.Object, _connection.Object).Run(_progress);

            // The stream is rewound so deserialization starts at the beginning of what the
            // activity wrote.
            content.Position = 0;
            var invitation = (Приглашение)new XmlSerializer(typeof(Приглашение)).Deserialize(content);
            // The sender takes the connection's abonent id and the company's main KPP; the
            // recipient takes the counterparty's abonent id and organization name.
            Assert.Equal("2AL-SELF", invitation.ОргОтпр.Ид);
            Assert.Equal("770001001", invitation.ОргОтпр.КПП);
            Assert.Equal("2AL-PARTNER", invitation.ОргПол.Ид);
            Assert.Equal("Партнер", invitation.ОргПол.НаимОрг);
            // Signing must come before the message is sent.
            Assert.Equal(new[] { "sign", "message" }, steps);
            // The invitation's exchange forms its own group: GroupExchangeIdentifier is set to its
            // own Identifier as a string.
            Assert.Equal(exchange.Object.Identifier.ToString(), exchange.Object.GroupExchangeIdentifier);
            Mock.Get(_dal.Object.Repositories.DocumentExchangeRepository).Verify(r => r.Save(exchange.Object));
            // The new route opens in WaitingConfirm, not Active.
            _contractor.Verify(c => c.AddRoute(_connection.Object.Identifier, ContractorRouteState.WaitingConfirm));
            _scope.Verify(s => s.Commit());
        }

        [Fact]
        public void Counterparty_Invite_IsRefusedWhenTheContractorHasARouteOnThatConnection()
        {
            // The counterparty already holds _route, which lies on this connection.
            _contractor.SetupGet(c => c.Routes).Returns(new[] { _route.Object });

            // Null factories and a bare exchange factory are enough, because the activity must
            // stop before it reaches them.
            var activity = new ContractorInviteActivity(_uow.Object, _dal.Object, new Mock<IDocExFactory>().Object, _processors.Object,
                (ex, cert) => null, ex => null, _contractor.Object, _connection.Object);

            // A plain Exception is thrown before any read-write scope is taken, so nothing is
            // written.
            Assert.Throws<Exception>(() => activity.Run(_progress));
            _uow.Verify(u => u.GetReadWriteScope(It.IsAny<bool>()), Times.Never());
        }

        /// <summary>Removal as the activities set joins it: each live route is broken by a rejection of its invitation.</summary>
        ContractorRemoveActivity Remove(Mock<IExchangeUserProcessor> reject, params IDocumentExchange[] invites)
        {
            // The removal finds one route, which it looks up by its connection.
            _contractor.SetupGet(c => c.Routes).Returns(new[] { _route.Object });
            // The connection is returned only when it is queried by its own identifier.
            _dal.Setup(f => f.Repositories.ConnectionRepository.Query(It.Is<EdoConnectionQueryParam>(q => q.Identifier == _connection.Object.Identifier)))
                .Returns(new[] { _connection.Object });
            // Invitation exchanges are queried by the counterparty's identifier as a string with
            // the Invitation type; invites is what the query returns, which may be nothing.
            _dal.Setup(f => f.Repositories.DocumentExchangeRepository.Query(It.Is<EdoExchangeQueryParam>(q =>
                    q.ContractorIdentifier == _contractor.Object.Identifier.ToString() && q.Types.Contains(DocumentExchangeType.Invitation))))
                .Returns(invites);
            _processors.Setup(f => f.GetRejectInvitationProcessor()).Returns(reject.Object);
            // The reject factory builds a real ContractorRejectInviteActivity for each
            // counterparty and connection, so rejection runs through _processors and reaches the
            // reject processor passed in.
            return new ContractorRemoveActivity(_uow.Object, _dal.Object, new Mock<ICounterAgentWcfService>().Object,
                (c, connection) => new ContractorRejectInviteActivity(_uow.Object, _dal.Object, _processors.Object, connection, c), _contractor.Object);
        }

        [Fact]
        public void Counterparty_RejectAndRemove_TheInvitationIsRejectedTheRouteBrokenAndTheContractorDeleted()
        {
            var invite = new Mock<IDocumentExchange>().Object;
            var reject = new Mock<IExchangeUserProcessor>();

            var remove = Remove(reject, invite);
            remove.Run(_progress);

            // The reject processor is run on the invitation exchange that was found.
            reject.Verify(p => p.Run(invite));
            // Breaking the route leaves it in InvalidRate3Drop.
            Assert.Equal(ContractorRouteState.InvalidRate3Drop, _route.Object.State);
            Mock.Get(_dal.Object.Repositories.ContractingPartyRepository).Verify(r => r.Save(_contractor.Object));
            // The counterparty is both saved with its changed route and deleted.
            Mock.Get(_dal.Object.Repositories.ContractingPartyRepository).Verify(r => r.Delete(_contractor.Object));
            Assert.Equal(ActivityRunningStatus.Completed, remove.RunningStatus);
        }

        [Fact]
        public void Counterparty_Remove_StopsAndKeepsTheContractorWhenItsInvitationCannotBeRejected()
        {
            var reject = new Mock<IExchangeUserProcessor>();

            // No invitation exchange is returned, so there is nothing to reject.
            var remove = Remove(reject);

            // The removal throws and records Error, leaving the route Active, the processor unused
            // and the counterparty in place.
            Assert.Throws<Exception>(() => remove.Run(_progress));
            Assert.Equal(ActivityRunningStatus.Error, remove.RunningStatus);
            Assert.Equal(ContractorRouteState.Active, _route.Object.State);
            reject.Verify(p => p.Run(It.IsAny<IDocumentExchange>()), Times.Never());
            Mock.Get(_dal.Object.Repositories.ContractingPartyRepository).Verify(r => r.Delete(It.IsAny<IContractingParty>()), Times.Never());
        }
    }
}
