/*
 * Follows a letter with two attachments along the whole path. It is composed in the send screen,
 * then packed and processed by the incoming flow that EdoIncomingFlowTests sets up. It is then
 * opened in the received message screen twice: once from the sender's exchanges list and once as
 * the receiver gets it. Between the two openings the mocked exchange repository's Query is
 * re-pointed at Found. Found runs the repository's own query over rows built from the exchange
 * that side should hold.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    /// <summary>A letter sent through the flow, opened in the received message screen by its sender and by its receiver.</summary>
    public class EdoReceivedLetterTests
    {
        /// <summary>The module, the sender's packing and the receiving flow as the incoming flow tests run them.</summary>
        readonly EdoIncomingFlowTests _flow = new EdoIncomingFlowTests();

        /// <summary>The stored exchanges that the exchange repository's own query finds, run over rows standing for them in place of the table.</summary>
        internal static IEnumerable<IDocumentExchange> Found(EdoExchangeQueryParam param, params IDocumentExchange[] stored)
        {
            // Rows are dictionary keys, so rows the query returns map straight back to the stored
            // exchange objects.
            var rows = stored.ToDictionary(e =>
            {
                var row = new DocumentExchange
                {
                    GroupExchangeIdentifier = e.GroupExchangeIdentifier,
                    Connection = new Connection { Identifier = e.AssociatedConnection.Identifier.ToString() }
                };
                foreach (var t in e.RelatedTransactions)
                {
                    // Transaction type and direction are stored in the row as bytes, so the enums
                    // are cast.
                    var transaction = new Transaction { Type = (byte)t.Type, Direction = (byte)t.Direction };
                    foreach (var d in t.RelatedDocuments)
                        transaction.Documents.Add(new Document
                        {
                            Identifier = d.Identifier.ToString(),
                            Message = d.RelatedMessageIdentifier == null ? null : new Message { Identifier = d.RelatedMessageIdentifier.ToString() }
                        });
                    row.Transactions.Add(transaction);
                }
                return row;
            });
            return EdoFirstTransactionTests.Query(param, rows.Keys.ToArray()).Select(r => rows[r]).ToList();
        }

        [Fact]
        public void LetterWithTwoAttachments_SentAndReceived_OpensForItsSenderAndItsReceiverWithItsAttachmentsThemeAndText()
        {
            // The flow instance is a field, so xUnit gives each test a fresh container and DAL
            // mock.
            var container = _flow._container;
            var dal = _flow._dal;
            var events = container.Resolve<IEventAggregator>();
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "договор.txt"), "условия");
            File.WriteAllText(Path.Combine(folder, "акт.txt"), "работы");
            // Reload returns the document passed in, so the screens keep working on the same
            // in-memory draft.
            dal.Setup(f => f.Repositories.DocumentRepository.Reload(It.IsAny<IDocument>(), It.IsAny<IInclude<IDocument>[]>()))
                .Returns((IDocument d, IInclude<IDocument>[] i) => d);
            // The screen's own import of a folder's files; the exchange and the mail it starts are the sender's below.
            var module = container.Resolve<IEdoActivitiesSet>();
            // Only import for this folder is forwarded to the module; the exchange and mail the
            // send starts are default mocks that do nothing, and the flow below builds the
            // exchange instead.
            var activities = new Mock<IEdoActivitiesSet> { DefaultValue = DefaultValue.Mock };
            activities.Setup(a => a.GetImportDocumentsActivity(It.IsAny<Action<Stream, string>>(), folder))
                .Returns((Action<Stream, string> add, string path) => module.GetImportDocumentsActivity(add, path));
            container.RegisterInstance(activities.Object);
            // A real error handler is registered so errors raised by the screens go through it.
            container.RegisterInstance<IErrorsHandlerService>(new ErrorsHandlerService(events, Mock.Of<ILoggerFacade>(), null));
            var draft = _flow.Document(DocumentType.Letter, "Договор", new byte[0]);
            var letterScreen = container.Resolve<ISendMessageViewModel>();
            events.GetEvent<ViewMessageEvent>().Publish(new ViewMessageEvent { ViewMode = ViewMode.Edit, Document = draft });
            letterScreen.Commands["AddAttachments"].Execute(folder);
            letterScreen.LetterTheme = "Договор";
            letterScreen.LetterBody = "Подпишите договор";
            // The draft now holds the theme, body and both imported files that the flow will pack.
            letterScreen.Commands["Send"].Execute(null);
            var context = _flow.Context();
            // The received message as the dispatcher stored it.
            var message = new Mock<IMessage> { DefaultValue = DefaultValue.Mock };
            message.SetupGet(m => m.Identifier).Returns(Guid.NewGuid());
            // The context stores data under the enum's string value; the same key form is used to
            // read the target exchange back.
            context.PutData(ExchangeActionsContextParams.CurrentMessage.ToStringValue(), message.Object);
            // Running the flow on the sent draft leaves the received exchange in the context under
            // TargetExchange.
            _flow.Flow().Run(_flow.Sent(draft), context);
            var exchange = context.GetData<IDocumentExchange>(ExchangeActionsContextParams.TargetExchange.ToStringValue());
            // The first transaction carries one document, the letter, with the two files attached
            // to it.
            var letter = exchange.FirstTransaction.RelatedDocuments.Single();
            // The sending side's database holds the exchange it sent; its exchanges list opens the sent letter's row.
            var sent = dal.Object.Repositories.DocumentExchangeRepository.Query(new EdoExchangeQueryParam
            {
                RelatedConnectionsIdentifiers = new List<string> { draft.Connection.Identifier.ToString() }, ExchangeGuids = new List<string> { exchange.ExchangeGuid }
            }).Single();
            // This later setup takes precedence, so from now on every exchange query is answered
            // by Found over the sender's exchange.
            dal.Setup(f => f.Repositories.DocumentExchangeRepository.Query(It.IsAny<EdoExchangeQueryParam>(), It.IsAny<IInclude<IDocumentExchange>[]>()))
                .Returns((EdoExchangeQueryParam q, IInclude<IDocumentExchange>[] i) => Found(q, sent));
            var list = container.Resolve<IEdoExchangesListViewModel>();
            // Resolved before the command runs, and cast to the concrete type to read its
            // Documents.
            var senderScreen = (ReceivedMessageViewModel)container.Resolve<IReceivedMessageViewModel>();
            // An outgoing adapter for the draft with no document adapters; the screen finds the
            // files through the exchange query.
            list.Commands["OpenExchange"].Execute(new ExchangeAdapter(MessageDirection.Out, draft, new List<IDocumentAdapter>()));
            // Names are sorted because the order in which the screen lists documents is not fixed.
            Assert.Equal(new[] { "акт.txt", "договор.txt" }, senderScreen.Documents.Select(d => d.DocumentName).OrderBy(n => n));
            // The receiving side's database holds the received exchange.
            dal.Setup(f => f.Repositories.DocumentExchangeRepository.Query(It.IsAny<EdoExchangeQueryParam>(), It.IsAny<IInclude<IDocumentExchange>[]>()))
                .Returns((EdoExchangeQueryParam q, IInclude<IDocumentExchange>[] i) => Found(q, exchange));
            // Resolved after the second setup, so its queries see only the received exchange.
            var screen = (ReceivedMessageViewModel)container.Resolve<IReceivedMessageViewModel>();

            // As the exchanges list opens a received letter.
            events.GetEvent<ViewMessageEvent>().Publish(new ViewMessageEvent
            {
                ViewMode = ViewMode.Normal, Document = letter, SelectedDocument = letter, GroupIdentifire = exchange.GroupExchangeIdentifier
            });

            // The receiver sees the same two files, the theme and the body text that the sender
            // entered.
            Assert.Equal(new[] { "акт.txt", "договор.txt" }, screen.Documents.Select(d => d.DocumentName).OrderBy(n => n));
            Assert.Equal("Договор", screen.LetterTheme);
            Assert.Equal("Подпишите договор", screen.LetterContent);
            Directory.Delete(folder, true);
        }
    }
}
