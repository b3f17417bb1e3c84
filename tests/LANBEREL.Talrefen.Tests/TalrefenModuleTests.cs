/*
 * Each test builds one piece of the module from its constructor and gives it mocked store
 * interfaces. It then drives the piece the way the shell would: through the info factory, an
 * activity run against a progress report, a published event, or a view model's command. Every test
 * gets fresh mocks from the fields. Results are read back through the callbacks that view models
 * call with their output, through event payloads caught by subscribers, and through Verify on the
 * mocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Enums;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.LogicLayer.Enums;
using LANBEREL.Talrefen.LogicLayer.ReportingStatistic;
using LANBEREL.Talrefen.Module.Activities;
using LANBEREL.Talrefen.Module.EventHandling;
using LANBEREL.Talrefen.Module.Events;
using LANBEREL.Talrefen.Module.Factories;
using LANBEREL.Talrefen.Module.Views;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Prism;
using Microsoft.Practices.Prism.Events;
using Moq;
using Xunit;
using IConnection = LANBEREL.Talrefen.DAL.Entities.IConnection;

namespace LANBEREL.Talrefen.Tests
{
    /// <summary>
    /// The nature register module's jobs, with the store and the statistics behind their
    /// interfaces: the documents list, removal, the reporting counters, the attachments and the
    /// XML of a document.
    /// </summary>
    public class TalrefenModuleTests
    {
        private readonly ICompany _company = new Mock<ICompany>().Object;
        /// <summary>
        /// With DefaultValue.Mock, Repositories and each repository on it come back as mocks.
        /// Mock.Get can then reach and configure them, as the draft and removal tests do.
        /// </summary>
        private readonly Mock<ITalrefenDalFacade> _dal = new Mock<ITalrefenDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly ITalrefenUoWService _uow = new Mock<ITalrefenUoWService> { DefaultValue = DefaultValue.Mock }.Object;
        /// <summary>
        /// A loose mock with no default setup, so any counter that is not set up reads 0.
        /// </summary>
        private readonly Mock<ITalrefenReportingStatisticRepository> _statistic = new Mock<ITalrefenReportingStatisticRepository>();

        /// <summary>
        /// Built from a Moq LINQ spec. Every call gets a new Guid and the Created state, and all
        /// documents share the same form name, year and yearly period.
        /// </summary>
        private static IDocument Document(string fileName, Guid connection)
        {
            var report = Mock.Of<IReportInfo>(r => r.FormName == "2-ТП (отходы)" && r.Year == 2023 && r.Period == PeriodType.Year);
            return Mock.Of<IDocument>(d => d.Identifier == Guid.NewGuid() && d.FileName == fileName && d.State == DocumentState.Created
                                           && d.ConnectionIdentifier == connection && d.ReportInfo == report);
        }

        [Fact]
        public void ADraft_IsListedUnsignedUnderItsFormName_AndOpensForEditing()
        {
            var connection = Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid() && c.Company == _company);
            // The repository returns the connection only when it is queried with that connection's
            // identifier. RelatedCompany can only become _company through this query on the
            // document's ConnectionIdentifier.
            Mock.Get(_dal.Object.Repositories.ConnectionRepository)
                .Setup(r => r.Query(It.Is<TalrefenConnectionQueryParam>(q => q.Identifier == connection.Identifier)))
                .Returns(new[] { connection });
            var events = new EventAggregator();
            TalrefenOpenDocumentEventArg opened = null;
            // Passing true keeps a strong reference to the lambda; Prism otherwise holds
            // subscribers weakly and the capture could be collected before the event is published.
            events.GetEvent<TalrefenOpenDocumentEvent>().Subscribe(a => opened = a, true);
            var document = Document("2-ТП.xml", connection.Identifier);

            var info = new DocumentInfoFactory(_dal.Object, _uow, events).GetInfoAbout(document);
            string view = null;
            // Open hands its callback the full view type name and publishes the open event with
            // the document, its connection and Edit mode.
            info.Open(v => view = v);

            Assert.Equal("2-ТП (отходы)", info.Description);
            // A document in the Created state is listed as UnSigned.
            Assert.Equal(StatementStatus.UnSigned, info.Status);
            Assert.Same(_company, info.RelatedCompany);
            Assert.Equal("LANBEREL.Talrefen.Module.Views.TalrefenDocumentView", view);
            Assert.Same(document, opened.Document);
            Assert.Same(connection, opened.Connection);
            Assert.Equal(ViewMode.Edit, opened.Mode);
        }

        [Fact]
        public void Removal_DeletesEachDocumentAndLowersTheDraftCounter_AndReportsADocumentThatCannotBeDeleted()
        {
            var removed = Document("a.xml", Guid.NewGuid());
            var locked = Document("b.xml", Guid.NewGuid());
            var documents = Mock.Get(_dal.Object.Repositories.DocumentRepository);
            // Deleting the second document throws. The activity carries on and reports the
            // exception through the progress report. The draft counter drops once, for the
            // document that was actually deleted.
            documents.Setup(r => r.Delete(locked)).Throws(new InvalidOperationException("документ занят"));
            var progress = new Mock<IProgressReport>();

            new TalrefenActivitiesSet(_dal.Object, _uow, _statistic.Object)
                .GetRemoveDocumentsActivity(new[] { removed, locked }, _company)
                .Run(progress.Object);

            documents.Verify(r => r.Delete(removed), Times.Once());
            _statistic.Verify(s => s.DecrementCounter(_company, CounterType.Dirty), Times.Once());
            progress.Verify(p => p.ReportError(It.Is<Exception>(e => e.Message == "документ занят")), Times.Once());
        }

        [Fact]
        public void TheShellsCountRequest_GetsTheDraftsOfEachCompany()
        {
            var other = new Mock<ICompany>().Object;
            // 3 drafts plus 2 drafts make 5. Every other counter is left unset and reads 0, so the
            // total equals the drafts.
            _statistic.Setup(s => s.GetCounter(_company, CounterType.Dirty)).Returns(3);
            _statistic.Setup(s => s.GetCounter(other, CounterType.Dirty)).Returns(2);
            var events = new EventAggregator();
            events.GetEvent<GetReportingCountEvent>().Subscribe(new GetReportingCountEventHandler(_statistic.Object));
            var request = new GetReportingCountEventArg(new List<ICompany> { _company, other });

            // Prism publishes on the caller's thread by default, so the request is filled in by
            // the time Publish returns.
            events.GetEvent<GetReportingCountEvent>().Publish(request);

            Assert.Equal(5, request.DirtyCount);
            Assert.Equal(5, request.TotalCount);
        }

        [Fact]
        public void ADocumentTakesOneAttachment_WhichIsHandedBackOnClosing()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "%PDF-1.4");
            try
            {
                ICollection<IAttachment> saved = null;
                var attachments = new AttachmentsListViewModel();
                // Configure takes the starting list, the mode and a callback that receives the
                // collection on closing.
                attachments.Configure(new List<IAttachment>(), ViewMode.Edit, a => saved = a);
                Assert.True(attachments.CanAddAttachments);

                attachments.AddAttachment(file);
                attachments.Commands["CloseCommand"].Execute(null);

                // After one attachment no more can be added, and the close command hands back
                // exactly that one.
                Assert.False(attachments.CanAddAttachments);
                Assert.True(attachments.CanCloseDialog);
                var attachment = Assert.Single(saved);
                Assert.Equal(Path.GetFileName(file), attachment.Name);
                // The attachment's content is the bytes of the file, and its name is the file's
                // name without a folder.
                Assert.Equal("%PDF-1.4", new StreamReader(attachment.Content).ReadToEnd());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TheXmlOfADocument_EditedInItsView_IsHandedBackInWindows1251()
        {
            // Windows-1251 is ASCII-compatible, so the declaration bytes can be checked as ASCII,
            // and XDocument.Load decodes the rest by the declared encoding.
            var content = Encoding.GetEncoding(1251).GetBytes("<?xml version=\"1.0\" encoding=\"windows-1251\"?><Отчет Год=\"2023\"/>");
            byte[] saved = null;
            var view = new TalrefenXmlDocumentViewModel(new Mock<IPdfService>().Object);
            view.Configure(content, ViewMode.Edit, b => saved = b);

            // XmlReport exposes the decoded text; editing the year there is what Save writes back.
            view.XmlReport = view.XmlReport.Replace("2023", "2024");
            view.Commands["Save"].Execute(null);

            Assert.True(view.CanCloseDialog);
            Assert.Contains("windows-1251", Encoding.ASCII.GetString(saved, 0, 60));
            Assert.Equal("2024", XDocument.Load(new MemoryStream(saved)).Root.Attribute("Год").Value);
        }

        [Fact]
        public void AViewedDocumentsAttachments_CannotBeChanged()
        {
            var saved = false;
            var attachments = new AttachmentsListViewModel();
            // In View mode closing never calls the callback, and adding stays disabled.
            attachments.Configure(new List<IAttachment>(), ViewMode.View, a => saved = true);

            attachments.Commands["CloseCommand"].Execute(null);

            Assert.True(attachments.IsOnlyView);
            Assert.False(attachments.CanAddAttachments);
            Assert.False(saved);
        }
    }
}
