/*
 * Tests of how an exchange's state follows its transactions. StatusDetector derives a statement
 * status from the type, direction, status and creation time of each transaction. ParceAcceptInvite
 * reads the DAL, connection, target exchange and statistics repository out of a
 * DictionaryFlowContext under string keys built from ExchangeActionsContextParams, and turns the
 * matching waiting route active. ContractorReInviteActivity queries the invitation, runs the
 * accept-invitation processor on it and commits its read-write scope, but only for a broken route.
 * The ReInvite fixture wires the mocks that the last two tests verify.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Activities;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Moq;
using TORDALOR.EDO.LogicLayer.Utility;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    public class EdoExchangeFlowTests
    {
        /// <summary>
        /// A fixed base time keeps the order of transactions deterministic: Tr only adds minutes to
        /// it, so a later minute means a later transaction.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2024, 2, 1, 10, 0, 0);

        static TransactionShortInfo Tr(TransactionType type, TransactionDirection direction, TransactionStatus status, int minutes)
        {
            return new TransactionShortInfo { Type = type, Direction = direction, Status = status, CreationDate = T0.AddMinutes(minutes) };
        }

        static EdoStatementStatus Status(DocumentExchangeType type, params TransactionShortInfo[] transactions)
        {
            // Cancellation state None and AttachmentStatus.None hold every other input fixed, so
            // the detected status depends only on the transactions given.
            var document = new Mock<IEdoExchangeMember>();
            document.SetupGet(d => d.CancellationState).Returns(CancellationState.None);
            var exchange = new ExchangeShortInfo { Type = type, RelatedTransactions = transactions };
            return new StatusDetector().Get(document.Object, exchange, AttachmentStatus.None);
        }

        [Fact]
        public void Counterparty_InvitedAcceptedRejectedAndRemoved_TheExchangeFollowsTheLatestAnswer()
        {
            var invite = Tr(TransactionType.Invitation, TransactionDirection.Out, TransactionStatus.Sent, 0);
            Assert.Equal(EdoStatementStatus.InviteSended, Status(DocumentExchangeType.Invitation, invite));

            var accepted = Tr(TransactionType.InvitationAcceptance, TransactionDirection.In, TransactionStatus.Delivered, 5);
            // The acceptance and the rejection are both at minute 5, and each is tried alone with
            // the invitation at minute 0.
            Assert.Equal(EdoStatementStatus.InviteConfirmed, Status(DocumentExchangeType.Invitation, invite, accepted));

            var rejected = Tr(TransactionType.InvitationRejection, TransactionDirection.In, TransactionStatus.Delivered, 5);
            Assert.Equal(EdoStatementStatus.InviteRejected, Status(DocumentExchangeType.Invitation, invite, rejected));

            // A termination after the acceptance removes the counterparty rather than refusing it.
            var removed = Tr(TransactionType.ExchangeTermination, TransactionDirection.Out, TransactionStatus.Sent, 10);
            // At minute 10 the termination comes after the acceptance at minute 5, and the
            // expected status moves from InviteConfirmed to InviteDeleted.
            Assert.Equal(EdoStatementStatus.InviteDeleted, Status(DocumentExchangeType.Invitation, invite, accepted, removed));
        }

        [Fact]
        public void Counterparty_AnInvitationExchangeWithoutItsInvitationIsRefused()
        {
            // The only invitation is still Created, never Sent; the detector is expected to throw,
            // and Assert.Throws<Exception> passes only for exactly System.Exception.
            var unsent = Tr(TransactionType.Invitation, TransactionDirection.Out, TransactionStatus.Created, 0);
            Assert.Throws<Exception>(() => Status(DocumentExchangeType.Invitation, unsent));
        }

        [Fact]
        public void Document_SentThenAnsweredByTheCounterparty_ARejectionOutranksItsSignature()
        {
            var sent = Tr(TransactionType.Document, TransactionDirection.Out, TransactionStatus.Sent, 0);
            Assert.Equal(EdoStatementStatus.Sending, Status(DocumentExchangeType.Unknown, sent));

            var signed = Tr(TransactionType.Signature, TransactionDirection.In, TransactionStatus.Delivered, 5);
            // Signature at minute 5 gives CompletedByCounterparty; adding the rejection at minute
            // 6 must give Rejected.
            Assert.Equal(EdoStatementStatus.CompletedByCounterparty, Status(DocumentExchangeType.Unknown, sent, signed));

            var rejected = Tr(TransactionType.Rejection, TransactionDirection.In, TransactionStatus.Delivered, 6);
            Assert.Equal(EdoStatementStatus.Rejected, Status(DocumentExchangeType.Unknown, sent, signed, rejected));
        }

        [Fact]
        public void Counterparty_AcceptsOurInvitation_TheRouteWaitingForItStartsWorking()
        {
            var connection = new Mock<IConnection>();
            connection.SetupGet(c => c.Identifier).Returns(Guid.NewGuid());
            var route = new Mock<IContractorRoute>();
            route.SetupGet(r => r.ConnectionIdentifier).Returns(connection.Object.Identifier);
            // SetupProperty makes State a stored property, so the value the action assigns is what
            // the assertion reads back; the route starts WaitingConfirm, and its connection id
            // matches the connection put in the context.
            route.SetupProperty(r => r.State, ContractorRouteState.WaitingConfirm);
            var acceptance = new Mock<IDocExTransaction>();
            // Type APPROVE with serial number 129 matches the rule's TypeString and TypeCode set
            // below.
            acceptance.SetupGet(t => t.Type).Returns(TransactionType.APPROVE);
            acceptance.SetupGet(t => t.SerialNumber).Returns(129);
            var exchange = new Mock<IDocumentExchange> { DefaultValue = DefaultValue.Mock };
            exchange.SetupGet(e => e.Type).Returns(DocumentExchangeType.Invitation);
            exchange.SetupGet(e => e.TargetContractingParty.Routes).Returns(new[] { route.Object });
            exchange.SetupGet(e => e.RelatedTransactions).Returns(new[] { acceptance.Object });
            var rule = new Mock<ITransactionConfig>();
            rule.SetupGet(r => r.TypeString).Returns("APPROVE");
            rule.SetupGet(r => r.TypeCode).Returns(129);
            var environment = new DictionaryFlowContext { TransactionRule = rule.Object };
            // Keys are the string forms of ExchangeActionsContextParams members; the DAL facade
            // and the package builder return mocks for anything not set up.
            environment.PutData(ExchangeActionsContextParams.DalFacade.ToStringValue(), new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock }.Object);
            environment.PutData(ExchangeActionsContextParams.Connection.ToStringValue(), connection.Object);
            environment.PutData(ExchangeActionsContextParams.TargetExchange.ToStringValue(), exchange.Object);
            environment.PutData(ExchangeActionsContextParams.ReportingStatistic.ToStringValue(), new Mock<IEdoReportingStatisticRepository>().Object);

            new ParceAcceptInvite().Execute(new ActionContext(new Mock<INewPackageBuilder> { DefaultValue = DefaultValue.Mock }.Object, environment));

            Assert.Equal(ContractorRouteState.Active, route.Object.State);
        }

        /// <summary>
        /// Fixture for the re-invite activity: a contractor with one route on the connection's id,
        /// a unit of work whose read-write scope is a mock, and an exchange query that returns the
        /// single invitation Invite. The constructor argument sets the route's starting state.
        /// </summary>
        sealed class ReInvite
        {
            public readonly Mock<IEdoUoWService> UoW = new Mock<IEdoUoWService>();
            public readonly Mock<IUnitOfWorkScope> Scope = new Mock<IUnitOfWorkScope>();
            public readonly Mock<IEdoDalFacade> Dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
            public readonly Mock<IExchangeUserProcessingFactory> Processors = new Mock<IExchangeUserProcessingFactory>();
            public readonly Mock<IExchangeUserProcessor> Accept = new Mock<IExchangeUserProcessor>();
            public readonly Mock<IContractorRoute> Route = new Mock<IContractorRoute>();
            public readonly IDocumentExchange Invite = new Mock<IDocumentExchange>().Object;
            public readonly ContractorReInviteActivity Activity;

            public ReInvite(ContractorRouteState state)
            {
                var connectionId = Guid.NewGuid();
                var connection = new Mock<IConnection>();
                connection.SetupGet(c => c.Identifier).Returns(connectionId);
                Route.SetupGet(r => r.ConnectionIdentifier).Returns(connectionId);
                Route.SetupProperty(r => r.State, state);
                var contractor = new Mock<IContractingParty>();
                contractor.SetupGet(c => c.Identifier).Returns(Guid.NewGuid());
                contractor.SetupGet(c => c.Routes).Returns(new[] { Route.Object });

                // Only GetReadWriteScope(false) is set up to return Scope, so the Commit checks in
                // the tests see the scope this call hands out.
                UoW.Setup(u => u.GetReadWriteScope(false)).Returns(Scope.Object);
                // Mock.Get works here because DefaultValue.Mock made the repository a mock; any
                // exchange query returns the one invitation.
                Mock.Get(Dal.Object.Repositories.DocumentExchangeRepository)
                    .Setup(r => r.Query(It.IsAny<EdoExchangeQueryParam>(), It.IsAny<IInclude<IDocumentExchange>[]>()))
                    .Returns(new[] { Invite });
                Processors.Setup(f => f.GetAcceptInvitationProcessor()).Returns(Accept.Object);

                Activity = new ContractorReInviteActivity(UoW.Object, Dal.Object, Processors.Object, connection.Object, contractor.Object);
            }
        }

        [Fact]
        public void Counterparty_ReInvite_SignsTheFirstInvitationAgainAndRestoresTheBrokenRoute()
        {
            var run = new ReInvite(ContractorRouteState.Broken);

            run.Activity.Run(new Mock<IProgressReport>().Object);

            // The processor must run on the very Invite instance the query returned.
            run.Accept.Verify(p => p.Run(run.Invite));
            Assert.Equal(ContractorRouteState.Active, run.Route.Object.State);
            run.Scope.Verify(s => s.Commit());
        }

        [Fact]
        public void Counterparty_ReInvite_IsNotAllowedForARouteThatAlreadyWorks()
        {
            var run = new ReInvite(ContractorRouteState.Active);

            // An active route makes Run throw; the status is Error, and neither the processor
            // factory nor Commit is reached.
            Assert.Throws<Exception>(() => run.Activity.Run(new Mock<IProgressReport>().Object));

            Assert.Equal(ActivityRunningStatus.Error, run.Activity.RunningStatus);
            run.Processors.Verify(f => f.GetAcceptInvitationProcessor(), Times.Never());
            run.Scope.Verify(s => s.Commit(), Times.Never());
        }
    }
}
