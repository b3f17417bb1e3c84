using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Activities;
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
    public class TaxDocumentCopyTests
    {
        /// <summary>
        /// «Копировать» on a row of the documents list, as the tax module joins it, copies a report
        /// other than a VAT declaration (no attachment rules are known for its form) into a new
        /// saved draft of the same form, version, route and content under a new file name. Hosts
        /// stood in: the database (the DAL behind its interfaces) and the print facade (WPF, which Mono
        /// lacks: the activity set is made without it).
        /// </summary>
        [Theory]
        [InlineData("NO_USN_7701_7701_7701234567770101001_20210305_1.xml", "1152017", "5.05")]
        [InlineData("NO_BUHOTCH_7701_7701_7701234567770101001_20210305_1.xml", "0710099", "5.05")]
        public void Report_IsCopiedFromTheDocumentsList_IntoANewDraft(string name, string knd, string version)
        {
            var route = Mock.Of<ITaxRoute>(r => r.Identifier == Guid.NewGuid() && r.TaxCode == "7701");
            var report = new DocumentEntity(false, null)
            {
                Identifier = Guid.NewGuid(), Name = name, OriginalName = name, ContentType = DocumentContentType.DeclarationXml,
                Knd = knd, Version = decimal.Parse(version, System.Globalization.CultureInfo.InvariantCulture), RelatedRoute = route
            };
            var xml = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ИдФайл=\"" + Path.GetFileNameWithoutExtension(name) +
                                             "\" ВерсФорм=\"" + version + "\"><Документ КНД=\"" + knd + "\" ОтчетГод=\"2020\"/></Файл>");
            report.Content.Write(xml, 0, xml.Length);
            report.Content.Position = 0;
            var saved = new List<IDocument>();
            var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<ConnectionQueryParam>())).Returns(new[] { connection.Object });
            dal.Setup(d => d.Repositories.DocumentRepository.Query(It.IsAny<TaxDocumentQueryParam>(), It.IsAny<IInclude<IDocument>[]>())).Returns(new[] { report });
            dal.Setup(d => d.Repositories.DocumentRepository.CreateNew()).Returns(() => new DocumentBuilder(new DocumentEntity(false, null) { Identifier = Guid.NewGuid() }));
            dal.Setup(d => d.Repositories.DocumentRepository.Save(It.IsAny<IDocument>())).Callback<IDocument>(saved.Add);
            var container = ModuleStart.MainShell().WithInfrastructureSettings().WithFormChecks()
                .Keep(dal.Object).Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep<IErrorsHandlerService>(new ErrorsHandlerService(new EventAggregator(), Mock.Of<ILoggerFacade>(), null))
                .Initialize(typeof(TaxModule), "ConfigurerCommonAfter").Container;
            TaxDraftDetailsTests.RegisterActivitySet(container);
            var events = container.Resolve<IEventAggregator>();
            var list = container.Resolve<ITaxDocumentsListViewModel>();
            events.GetEvent<TaxDocumentsFilterChangedEvent>().Publish(new TaxFilterChangedEventArg(new TaxDocumentQueryParam(), connection.Object, new[] { route }, "", false));
            SpinWait.SpinUntil(() => list.Documents.Any() && !list.IsBusy, TimeSpan.FromSeconds(30));
            var row = list.Documents.Single().Documents.Single();

            // «Копировать» (CopyHandler) shows the progress view in a WPF host, which Mono can't
            // load, and runs there the copy activity of the row's document.
            container.Resolve<ITaxActivitiesSet>().GetCopyDocumentsActivity(row.GetAdaptedItem(), connection.Object, true).Run(new Mock<IProgressReport>().Object);

            var copy = saved.Single();
            Assert.NotSame(report, copy);
            Assert.Equal(new object[] { knd, report.Version, route }, new object[] { copy.Knd, copy.Version, copy.RelatedRoute });
            Assert.NotEqual(name, copy.Name);
            copy.Content.Position = 0;
            Assert.Contains("КНД=\"" + knd + "\"", new StreamReader(copy.Content).ReadToEnd());
        }
    }
}
