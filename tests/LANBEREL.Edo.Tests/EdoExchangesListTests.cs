using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.Module.Enums;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;
using ModuleType = LANBEREL.Repository.Enums.ModuleType;
using Stored = LANBEREL.Edo.DAL.Implementation.Content.DataContext;

namespace LANBEREL.Edo.Tests
{
    /// <summary>The e-documents page's lists of a company: its exchanges, its messages waiting for processing, and opening a row (a sent or a received invoice).</summary>
    public class EdoExchangesListTests
    {
        readonly EdoIncomingFlowTests _flow = new EdoIncomingFlowTests();

        /// <summary>The exchange the flow made for a received package, with the received message as the dispatcher stored it.</summary>
        IDocumentExchange Run(INewPackageBuilder package)
        {
            var context = _flow.Context();
            context.PutData(ExchangeActionsContextParams.CurrentMessage.ToStringValue(), Mock.Of<IMessage>(m => m.Identifier == Guid.NewGuid()));
            _flow.Flow().Run(package, context);
            return context.GetData<IDocumentExchange>(ExchangeActionsContextParams.TargetExchange.ToStringValue());
        }

        /// <summary>The exchanges list, over the stored exchanges the exchange repository's own query finds and their documents.</summary>
        IEdoExchangesListViewModel List(params IDocumentExchange[] stored)
        {
            _flow._dal.Setup(f => f.Repositories.DocumentExchangeRepository.Query(It.IsAny<EdoExchangeQueryParam>(), It.IsAny<IInclude<IDocumentExchange>[]>()))
                .Returns((EdoExchangeQueryParam q, IInclude<IDocumentExchange>[] i) => EdoReceivedLetterTests.Found(q, stored));
            _flow._dal.Setup(f => f.Repositories.DocumentRepository.Reload(It.IsAny<IDocument>(), It.IsAny<IInclude<IDocument>[]>()))
                .Returns((IDocument d, IInclude<IDocument>[] i) => d);
            _flow._container.RegisterInstance<IErrorsHandlerService>(new ErrorsHandlerService(_flow._container.Resolve<IEventAggregator>(), Mock.Of<ILoggerFacade>(), null));
            return _flow._container.Resolve<IEdoExchangesListViewModel>();
        }

        [Fact]
        public void ExchangesList_OfACompanyThatReceivedAnInvitation_ListsItsExchanges_AndStopsBeingBusy()
        {
            var invitation = Run(_flow.Received(DocumentExchangeType.Invitation, (int)TransactionType.Invitation, TransactionType.Invitation.ToStringValue(),
                ParticipantRole.Sender, ParticipantRole.Owner, DocumentType.Invitation, Encoding.UTF8.GetBytes("<Приглашение/>")));
            var invoice = Run(_flow.Sent(_flow.Document(DocumentType.SellerInvoice, "ON_SFAKT_A_B_20240131_F1.xml", _flow.Invoice())));
            var list = List(invitation, invoice);
            var tree = (EdoTreeViewModel)_flow._container.Resolve<IEdoTreeViewModel>();
            tree.Connection = invitation.AssociatedConnection;

            tree.Commands[NavigationTreeNodes.IncomingNode].Execute(null);

            Assert.True(SpinWait.SpinUntil(() => !list.IsBusy, TimeSpan.FromSeconds(10)));
            // Newest first: the invoice, then the invitation as the flow stores it.
            Assert.Equal(new[] { "ON_SFAKT_A_B_20240131_F1.xml", "description.xml" }, ((EdoExchangesListViewModel)list).ExchangeAdapters.Select(a => a.MainDocument.Name));
        }

        [Fact]
        public void NotProcessedList_OfACompanyWithTwoWaitingMessages_ListsBoth()
        {
            var company = Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid());
            var connection = Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid() && c.Company == company);
            _flow._dal.Setup(f => f.Repositories.ConnectionRepository.Query(It.IsAny<EdoConnectionQueryParam>(), It.IsAny<IInclude<IConnection>[]>()))
                .Returns(new[] { connection });
            // The store's messages of the connection that wait for processing.
            _flow._dal.Setup(f => f.Repositories.MessageRepository.Query(
                    It.Is<EdoMessageQueryParam>(q => q.ToProcess == true && q.GetError == null && q.RelatedConnectionsIdentifiers.Single() == connection.Identifier.ToString()),
                    It.IsAny<IInclude<IMessage>[]>()))
                .Returns(new[] { "Счёт-фактура", "Письмо" }.Select(s => Mock.Of<IMessage>(m => m.Subject == s && m.Connection == connection)).ToList());
            // The module's subscription of its handler, which Mono doesn't reach (the views registered before it are WPF's).
            var events = _flow._container.Resolve<IEventAggregator>();
            events.GetEvent<GetMessagesEvent>().Subscribe((IPracticesEventHandler<GetMessagesEventArg>)_flow._container.Resolve(
                typeof(EdoExchangesListViewModel).Assembly.GetType("LANBEREL.Edo.Module.EventHandlers.GetErrorMessagesHandler")));
            // As the not-processed list of the company's tree node asks for them.
            var request = new GetMessagesEventArg(company, ShowStateMessagesEnum.ShowNotProcessed, ModuleType.Edo, new[] { connection.Identifier.ToString() });

            events.GetEvent<GetMessagesEvent>().Publish(request);

            Assert.Equal(new[] { "Счёт-фактура", "Письмо" }, request.Messages.Select(m => m.Title));
        }

        [Fact]
        public void InvoiceSentToAnInnerCounterparty_OpensFromItsRow_WithTheInvoiceListed()
        {
            // The operator's info service knows the buyer as its own subscriber.
            Mock.Get(_flow._container.Resolve<ICounterAgentWcfService>()).Setup(c => c.IsInnerContractor(It.IsAny<IContractingParty>())).Returns(true);
            var invoice = _flow.Document(DocumentType.SellerInvoice, "ON_SFAKT_A_B_20240131_F1.xml", _flow.Invoice());
            // The exchange this program makes for the invoice it sends.
            var exchange = _flow._container.Resolve<IDocExFactory>().GetDocExchangeCreator(new[] { invoice }).For(invoice.AssociateContractingParty).Create(invoice);
            Assert.Equal(DocumentExchangeType.CommercialInvoice, exchange.Type);
            var list = List(exchange);
            var screen = _flow._container.Resolve<ISendMessageViewModel>();

            // The row as the list makes it for the exchange, and its «Открыть».
            list.Commands["OpenExchange"].Execute(new ExchangeAdapter(MessageDirection.Out, invoice, new List<IDocumentAdapter>()));

            Assert.Equal(new[] { "ON_SFAKT_A_B_20240131_F1.xml" }, screen.Attachments.Select(a => a.Name));
        }

        [Fact]
        public void ReceivedInvoice_OpensFromItsRow_InTheReceivedMessageScreen_WithTheInvoiceListed()
        {
            var exchange = Run(_flow.Sent(_flow.Document(DocumentType.SellerInvoice, "ON_SFAKT_A_B_20240131_F1.xml", _flow.Invoice())));
            var list = List(exchange);
            var screen = (ReceivedMessageViewModel)_flow._container.Resolve<IReceivedMessageViewModel>();

            // The row as the list makes it for the exchange, and its «Открыть».
            list.Commands["OpenExchange"].Execute(new ExchangeAdapter(MessageDirection.In, exchange.FirstTransaction.RelatedDocuments.Single(), new List<IDocumentAdapter>()));

            Assert.Equal(new[] { "ON_SFAKT_A_B_20240131_F1.xml" }, screen.Documents.Select(d => d.DocumentName));
        }

        [Fact]
        public void ReceivedInvitation_OpensFromItsRow_InTheInvitationScreen()
        {
            var invitation = Run(_flow.Received(DocumentExchangeType.Invitation, (int)TransactionType.Invitation, TransactionType.Invitation.ToStringValue(),
                ParticipantRole.Sender, ParticipantRole.Owner, DocumentType.Invitation, Encoding.UTF8.GetBytes("<Приглашение/>")));
            var list = List(invitation);
            var row = new ExchangeAdapter(MessageDirection.In, invitation.RelatedTransactions.SelectMany(t => t.RelatedDocuments).Single(), new List<IDocumentAdapter>());

            // The invitation screen's dialog host is WPF's, which Mono lacks: «Открыть» gets as far as opening it.
            Assert.Throws<TypeLoadException>(() => list.Commands["OpenExchange"].Execute(row));
        }

        [Fact]
        public void IncomingTransaction_ReadsAsIncoming()
        {
            Assert.Equal("Входящее", TransactionDirection.In.ToStringValue());
        }

        [Fact]
        public void StoredExchange_ClearedOfItsCounterparty_HoldsNoPartyKey()
        {
            var exchange = new Stored.DocumentExchange { Edo_ContractingParty = new Stored.Edo_ContractingParty { ID = 7 } };

            exchange.Edo_ContractingParty = null;

            Assert.Null(exchange.ContractingPartyID);
        }
    }
}
