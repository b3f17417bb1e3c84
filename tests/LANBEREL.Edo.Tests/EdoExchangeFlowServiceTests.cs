/*
 * Runs the exchange flow service over a flow built from mocks: one exchange with code 10, one
 * transaction with code 1, and the package rules made by Rule. Incoming builds a package going
 * from Abonent to SpecOp with the given exchange and transaction codes. The service matches those
 * codes to an exchange and a transaction, picks the rule by the parties' roles, and runs that
 * rule's actions in order. Step records each action it runs and can stop the chain, which lets the
 * tests see exactly which actions ran.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using Moq;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    public class EdoExchangeFlowServiceTests
    {
        /// <summary>
        /// Logs its name with the rule's transaction type read from the context, passes the input
        /// builder on as an output, and sets CancelAction when asked to, which stops the actions
        /// after it.
        /// </summary>
        sealed class Step : ProcessAction
        {
            readonly List<string> _log;
            readonly string _name;
            readonly bool _cancel;
            public Step(List<string> log, string name, bool cancel = false) { _log = log; _name = name; _cancel = cancel; }
            public override void Execute(ActionContext context)
            {
                _log.Add(_name + ":" + context.Environment.PackageRule.TransactionType);
                // Each step that runs adds the input builder once, so the results show how many
                // steps ran.
                context.OutputBuilders.Add(context.InputBuilder);
                context.CancelAction = _cancel;
            }
        }

        static IPackageRule Rule(ParticipantRole sender, ParticipantRole recipient, string transactionType, params ProcessAction[] actions)
        {
            var rule = new Mock<IPackageRule>();
            rule.SetupGet(r => r.Sender).Returns(sender);
            rule.SetupGet(r => r.Recipient).Returns(recipient);
            rule.SetupGet(r => r.TransactionType).Returns(transactionType);
            rule.SetupGet(r => r.Actions).Returns(actions);
            return rule.Object;
        }

        static IExchangeFlowConfig Flow(params IPackageRule[] rules)
        {
            var transaction = new Mock<ITransactionConfig>();
            transaction.SetupGet(t => t.TypeCode).Returns(1);
            transaction.SetupGet(t => t.Rules).Returns(rules);
            var exchange = new Mock<IExchangeConfig>();
            exchange.SetupGet(e => e.TypeCode).Returns(10);
            exchange.SetupGet(e => e.Transactions).Returns(new[] { transaction.Object });
            var flow = new Mock<IExchangeFlowConfig>();
            flow.SetupGet(f => f.Exchanges).Returns(new[] { exchange.Object });
            return flow.Object;
        }

        /// <summary>
        /// Only the description's codes and the two parties' roles are set, which is all the
        /// service matches against the flow.
        /// </summary>
        static INewPackageBuilder Incoming(int exchangeCode, int transactionCode)
        {
            var sender = new Mock<IСorrespondenceParty>();
            sender.SetupGet(p => p.Role).Returns(ParticipantRole.Abonent);
            var recipient = new Mock<IСorrespondenceParty>();
            recipient.SetupGet(p => p.Role).Returns(ParticipantRole.SpecOp);
            var description = new Mock<IPackageDescription>();
            description.SetupGet(d => d.ExchangeTypeCode).Returns(exchangeCode);
            description.SetupGet(d => d.TransactionCode).Returns(transactionCode);
            description.SetupGet(d => d.Sender).Returns(sender.Object);
            description.SetupGet(d => d.Recipient).Returns(recipient.Object);
            var builder = new Mock<INewPackageBuilder>();
            builder.SetupGet(b => b.PackageDescription).Returns(description.Object);
            return builder.Object;
        }

        [Fact]
        public void Exchange_MovesAlongTheRulesOfItsRolesUntilAnActionStopsIt()
        {
            var log = new List<string>();
            var flow = Flow(
                Rule(ParticipantRole.Abonent, ParticipantRole.SpecOp, "confirm", new Step(log, "a"), new Step(log, "b", cancel: true), new Step(log, "c")),
                Rule(ParticipantRole.SpecOp, ParticipantRole.Abonent, "other", new Step(log, "x")));
            var input = Incoming(10, 1);

            // The roles Abonent to SpecOp pick the first rule. Step a runs, then b runs and
            // cancels, so c never runs and the reverse rule's x is never reached. Two steps give
            // two results, both the input.
            var results = new ExchangeFlowService().Configure(flow).Run(input, new DictionaryFlowContext());

            Assert.Equal(new[] { "a:confirm", "b:confirm" }, log);
            Assert.Equal(new[] { input, input }, results);
        }

        [Fact]
        public void Exchange_ATransactionTheFlowDoesNotAllowIsRejected()
        {
            var flow = Flow(Rule(ParticipantRole.Abonent, ParticipantRole.SpecOp, "confirm"));

            // Transaction code 2 is not in the flow's transaction, and exchange code 11 matches no
            // exchange; both throw ApplicationException.
            Assert.Throws<ApplicationException>(() => new ExchangeFlowService().Configure(flow).Run(Incoming(10, 2), new DictionaryFlowContext()));
            Assert.Throws<ApplicationException>(() => new ExchangeFlowService().Configure(flow).Run(Incoming(11, 1), new DictionaryFlowContext()));
        }
    }
}
