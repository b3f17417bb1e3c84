using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Input;
using System.Xml.Linq;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tax.Module.Views.ExchangeDetailsViewUtil;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxExchangeDetailsTests
    {
        /// <summary>
        /// «Подробно» on a sent report's row of the documents list, as the tax module joins it, shows
        /// the exchange details: the rows that its view (read from the view's XAML) lists are the
        /// report and the receipt received on it, in date order, and the «Открыть» of the receipt
        /// opens the receipt: it is loaded with its content for its view, whose dialog host (a WPF
        /// control, which Mono can't load) is made next. Hosts stood in: the database (the DAL behind
        /// its interfaces), the print facade (the activity set is made without it) and WPF: the UI
        /// thread runs what it is handed, and the details view that the navigation would make is its
        /// view model, made by the container.
        /// </summary>
        [Fact]
        public void SentReportsDetails_ListItsEvents_AndOpenTheReceipt()
        {
            var route = Mock.Of<ITaxRoute>(r => r.Identifier == Guid.NewGuid() && r.TaxCode == "7701");
            var report = new DocumentEntity(false, null)
            {
                Identifier = Guid.NewGuid(), OriginalName = "NO_USN_7701_7701_7701234567770101001_20210305_1.xml", RelatedRoute = route,
                Direction = Direction.Outgoing, SentReceiveDate = new DateTime(2021, 3, 5)
            };
            var receipt = new DocumentEntity(false, null)
            {
                Identifier = Guid.NewGuid(), Name = "KV_NO_USN_7701_7701_7701234567770101001_20210305_1.xml", ContentType = DocumentContentType.Rcpt,
                RelatedRoute = route, Direction = Direction.Incoming, SentReceiveDate = new DateTime(2021, 3, 6)
            };
            var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.DocumentRepository.Query(It.IsAny<TaxDocumentQueryParam>(), It.IsAny<IInclude<IDocument>[]>()))
                .Returns((TaxDocumentQueryParam q, IInclude<IDocument>[] i) => q.RelatedForDocument == report ? new[] { receipt } : new[] { report });
            dal.Setup(d => d.Repositories.DocumentRepository.Reload(It.IsAny<IDocument>(), It.IsAny<IInclude<IDocument>[]>())).Returns((IDocument d, IInclude<IDocument>[] i) => d);
            dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<ConnectionQueryParam>())).Returns(new[] { connection.Object });
            var uiThread = new Mock<IDispatcherService>();
            uiThread.Setup(d => d.ExecuteInUIThread(It.IsAny<Action>())).Callback<Action>(a => a());
            var container = ModuleStart.MainShell().WithInfrastructureSettings()
                .Keep(dal.Object).Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object).Keep(uiThread.Object)
                .Keep<IErrorsHandlerService>(new ErrorsHandlerService(new EventAggregator(), Mock.Of<ILoggerFacade>(), null))
                .Initialize(typeof(TaxModule), "ConfigurerCommonAfter").Container;
            TaxDraftDetailsTests.RegisterActivitySet(container);
            var list = container.Resolve<ITaxDocumentsListViewModel>();
            container.Resolve<IEventAggregator>().GetEvent<TaxDocumentsFilterChangedEvent>()
                .Publish(new TaxFilterChangedEventArg(new TaxDocumentQueryParam(), connection.Object, new ITaxRoute[0], "", false));
            Assert.True(SpinWait.SpinUntil(() => list.Documents.Any() && !list.IsBusy, TimeSpan.FromSeconds(30)));
            var details = container.Resolve<IExchangeDetailsViewModel>();
            // the test assembly runs from artifacts/bin/LANBEREL.Tax.Tests/release
            var view = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "LANBEREL.Tax.Module", "src", "Views", "ExchangeDetailsView.xaml"));
            var open = view.Descendants().Single(e => (string)e.Attribute("Content") == "Открыть");
            var rowsList = open.Ancestors().First(e => e.Attribute("ItemsSource") != null);
            Func<XElement, string, string> path = (e, attribute) => Regex.Match((string)e.Attribute(attribute), @"\{Binding (\w+)").Groups[1].Value;

            list.Commands["ViewDetails"].Execute(list.Documents.Single());
            Assert.True(SpinWait.SpinUntil(() => details.ExchangeEvents.Any() && !details.IsBusy, TimeSpan.FromSeconds(30)));
            var rows = ((IEnumerable)typeof(IExchangeDetailsViewModel).GetProperty(path(rowsList, "ItemsSource")).GetValue(details)).Cast<IExchangeEventAdapter>().ToList();
            Assert.Equal(new object[] { report, receipt }, rows.Select(r => r.GetInfoItem()));
            var openReceipt = (ICommand)typeof(IExchangeEventAdapter).GetProperty(path(open, "Command")).GetValue(rows[1]);

            Assert.Throws<TypeLoadException>(() => openReceipt.Execute(null));
            dal.Verify(d => d.Repositories.DocumentRepository.Reload(receipt, It.IsAny<IInclude<IDocument>[]>()));
        }

        /// <summary>
        /// «Скрыть» on one of the two failed messages of the tax «Ошибки» list, as the list invokes it
        /// (the message's Hide action, then it asks for its messages again): the reloaded list holds
        /// the other one, and «Скрытые» the hidden one. The lists' request is answered by the module's
        /// handler, subscribed as the module subscribes it (Mono doesn't reach the module's
        /// subscriptions: its views are WPF's). Hosts stood in: the database (the DAL behind its
        /// interfaces, its message query selecting by the flag asked for, as its SQL does).
        /// </summary>
        [Fact]
        public void HiddenError_LeavesTheErrorsList_AndStandsInTheHiddenList()
        {
            var company = Mock.Of<LANBEREL.Infrastructure.DAL.Entities.ICompany>(c => c.Identifier == Guid.NewGuid());
            var connection = Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid() && c.Company == company);
            var messages = new[] { "Пакет не расшифрован", "Пакет не подписан" }
                .Select(text => new MessageEntity { Identifier = Guid.NewGuid(), BodyText = text, RelatedConnection = connection }).ToList();
            messages.ForEach(m => m.SetFlags(MessageFlags.ProcessError, true));
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.MessageRepository.Query(It.IsAny<TaxMessageQueryParam>(), It.IsAny<IInclude<IMessage>[]>()))
                .Returns((TaxMessageQueryParam q, IInclude<IMessage>[] i) => messages.Where(m => q.RelatedConnectionsIdentifiers.Contains(m.RelatedConnection.Identifier.ToString())
                    && m.GetFlags(q.WithFlags.First, true)).ToList());
            var container = ModuleStart.MainShell().WithInfrastructureSettings()
                .Keep(dal.Object).Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(TaxModule), "ConfigurerCommonAfter").Container;
            TaxDraftDetailsTests.RegisterActivitySet(container);
            var events = container.Resolve<IEventAggregator>();
            var handler = (IPracticesEventHandler<GetMessagesEventArg>)container.Resolve(typeof(TaxModule).Assembly.GetType("LANBEREL.Tax.Module.EventHandlers.GetErrorMessagesHandler"));
            events.GetEvent<GetMessagesEvent>().Subscribe(handler);
            Func<ShowStateMessagesEnum, GetMessagesEventArg> list = state =>
            {
                var request = new GetMessagesEventArg(company, state, LANBEREL.Repository.Enums.ModuleType.Tax, new[] { connection.Identifier.ToString() });
                events.GetEvent<GetMessagesEvent>().Publish(request);
                return request;
            };

            list(ShowStateMessagesEnum.ShowError).Messages.First().DoHide();

            Assert.Equal(new[] { "Пакет не подписан" }, list(ShowStateMessagesEnum.ShowError).Messages.Select(m => m.Title));
            Assert.Equal(new[] { "Пакет не расшифрован" }, list(ShowStateMessagesEnum.ShowHidden).Messages.Select(m => m.Title));
            GC.KeepAlive(handler);
        }
    }
}
