using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxDocumentsListTests
    {
        /// <summary>
        /// The documents list, as the tax module joins it, is built before the tree publishes its
        /// filter: WPF then asks each command that the view binds outside the rows (read from the
        /// view's XAML) whether it can run, with no row chosen. Once the filter arrives, the list
        /// holds its documents, and a row's «Просмотрено» is on for a company out of the archive.
        /// Hosts stood in: the database (the DAL behind its interfaces) and the print facade (WPF:
        /// the activity set is made without it).
        /// </summary>
        [Fact]
        public void DocumentsList_BeforeItsFilter_AnswersItsToolbar_ThenListsTheFiltersDocuments()
        {
            var report = new DocumentEntity(false, null)
            {
                Identifier = Guid.NewGuid(), OriginalName = "NO_USN_7701_7701_7701234567770101001_20210305_1.xml", RelatedRoute = Mock.Of<ITaxRoute>(r => r.Identifier == Guid.NewGuid())
            };
            var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.DocumentRepository.Query(It.IsAny<TaxDocumentQueryParam>(), It.IsAny<IInclude<IDocument>[]>())).Returns(new[] { report });
            dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<ConnectionQueryParam>())).Returns(new[] { connection.Object });
            var container = ModuleStart.MainShell().WithInfrastructureSettings()
                .Keep(dal.Object).Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep<IErrorsHandlerService>(new ErrorsHandlerService(new EventAggregator(), Mock.Of<ILoggerFacade>(), null))
                .Initialize(typeof(TaxModule), "ConfigurerCommonAfter").Container;
            TaxDraftDetailsTests.RegisterActivitySet(container);
            var list = container.Resolve<ITaxDocumentsListViewModel>();
            // the test assembly runs from artifacts/bin/LANBEREL.Tax.Tests/release
            var view = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "LANBEREL.Tax.Module", "src", "Views", "TaxDocumentsListView.xaml"));
            var toolbar = view.Descendants().Where(e => !e.Ancestors().Any(a => a.Name.LocalName == "DataTemplate"))
                .Select(e => Regex.Match((string)e.Attribute("Command") ?? "", @"Commands\[(\w+)\]")).Where(m => m.Success).Select(m => m.Groups[1].Value).ToList();

            Assert.NotEmpty(toolbar);
            Assert.All(toolbar, key => list.Commands[key].CanExecute(null));

            container.Resolve<IEventAggregator>().GetEvent<TaxDocumentsFilterChangedEvent>()
                .Publish(new TaxFilterChangedEventArg(new TaxDocumentQueryParam(), connection.Object, new ITaxRoute[0], "", false));
            SpinWait.SpinUntil(() => list.Documents.Any() && !list.IsBusy, TimeSpan.FromSeconds(30));

            var row = list.Documents.Single().Documents.Single();
            Assert.Same(report, row.GetAdaptedItem());
            Assert.True(list.Commands["SetViewed"].CanExecute(row));
        }
    }
}
