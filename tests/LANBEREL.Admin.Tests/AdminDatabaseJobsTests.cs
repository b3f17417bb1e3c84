/*
 * Builds the admin module's container with every data facade and unit-of-work service mocked, then
 * drives the clean-up screen and the cleaner service resolved from it. The tax document repository
 * is wired to the _taxDocuments list: Query returns a snapshot of that list and Delete removes
 * from it. The tax unit of work hands out the single _taxScope mock on every call. Each test gets
 * a fresh container from Start, adds rows through TaxDocument, and afterwards reads both the list
 * and the scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Admin.LogicLayer.Services;
using LANBEREL.Admin.Module;
using LANBEREL.Admin.Module.Views;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Admin.Tests
{
    /// <summary>
    /// The admin program's database jobs as its module registers them: the clean-up of letters and
    /// mailings. The stores stay behind the DALs' interfaces (SQL Server is a host we lack), their
    /// rows kept in lists.
    /// </summary>
    public class AdminDatabaseJobsTests
    {
        /// <summary>
        /// Rows of the tax document store, kept in insertion order. Tests compare this list's
        /// contents and order after a clean-up, and the repository's Delete callback removes
        /// entries from it.
        /// </summary>
        private readonly List<IDocument> _taxDocuments = new List<IDocument>();

        /// <summary>
        /// The one scope every GetScope call returns, so commits from every clean-up step are
        /// counted together on this mock.
        /// </summary>
        private readonly Mock<IUnitOfWorkScope> _taxScope = new Mock<IUnitOfWorkScope>();

        private ModuleStart Start()
        {
            // DefaultValue.Mock makes Repositories and DocumentRepository return recursive mocks
            // that stay the same on each access. Mock.Get can then configure the same repository
            // the module will receive.
            var tax = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            var documents = Mock.Get(tax.Object.Repositories.DocumentRepository);
            // Each call returns a copy taken at that moment. Later Delete callbacks that remove
            // from _taxDocuments then leave a result already handed out unchanged.
            documents.Setup(r => r.Query(It.IsAny<TaxDocumentQueryParam>())).Returns(() => _taxDocuments.ToList());
            documents.Setup(r => r.Delete(It.IsAny<IDocument>())).Callback<IDocument>(d => _taxDocuments.Remove(d));
            var taxUoW = new Mock<ITaxUoWService>();
            taxUoW.Setup(u => u.GetScope()).Returns(_taxScope.Object);
            // Initialize gets the module type and the names of its two configuration methods. The
            // instances passed to Keep are the ones those methods find.
            return ModuleStart.AdminShell()
                .Keep(new Mock<IAdminDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IAdminUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(tax.Object).Keep(taxUoW.Object)
                .Keep(new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IFsgsDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IFsgsUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(AdminModule), "ConfigureContainerServices", "ConfigureContainerViewModels");
        }

        private IDocument TaxDocument(DocumentContentType type, DateTime created)
        {
            // Only ContentType and CreationDate are set up; every other member keeps Moq's
            // defaults.
            var document = Mock.Of<IDocument>(d => d.ContentType == type && d.CreationDate == created);
            _taxDocuments.Add(document);
            return document;
        }

        [Fact]
        public void TheCleanupScreen_TakesItsEndDate()
        {
            var view = (DatabaseCleanupViewModel)Start().Container.Resolve<IDatabaseCleanupViewModel>();
            var raised = new List<string>();
            view.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            view.ToDate = new DateTime(2020, 3, 10);

            // The exact sequence is pinned down: setting ToDate must raise PropertyChanged for
            // ToDate exactly twice and for no other name.
            Assert.Equal(new[] { "ToDate", "ToDate" }, raised);
        }

        [Fact]
        public void TheCleanupScreen_RunTwice_KeepsItsEndDate()
        {
            var start = Start();
            var filters = new List<Func<DateTime, bool>>();
            var cleaner = new Mock<ICleanerService>();
            // This matches only the flag pattern expected when IsNotLetterZendatra alone is set.
            // Each matched call's eighth argument, the date filter, is captured so the test can
            // apply it afterwards.
            cleaner.Setup(c => c.DatabaseCleanUp(false, false, false, true, false, false, It.IsAny<IProgressReport>(), It.IsAny<Func<DateTime, bool>>()))
                .Callback(new InvocationAction(i => filters.Add((Func<DateTime, bool>)i.Arguments[7])));
            // Registering after Start replaces the module's own cleaner registration, so the view
            // model resolved next is built with this mock.
            start.Container.RegisterInstance(cleaner.Object);
            var view = (DatabaseCleanupViewModel)start.Container.Resolve<IDatabaseCleanupViewModel>();
            view.IsNotLetterZendatra = true;
            view.ToDate = new DateTime(2020, 3, 10);

            for (var run = 0; run < 2; run++)
            {
                view.Commands["Clear"].Execute(null);
                // Clear may finish asynchronously. The loop waits up to 60 seconds for IsBusy to
                // drop before starting the second run, and fails if it never does.
                Assert.True(SpinWait.SpinUntil(() => !view.IsBusy, 60000));
            }

            Assert.Equal(new DateTime(2020, 3, 10), view.ToDate);
            // Noon on the day after the end date must be rejected by both captured filters. This
            // shows the second run did not push the bound further out than the first.
            Assert.Equal(new[] { false, false }, filters.Select(f => f(new DateTime(2020, 3, 11, 12, 0, 0))));
        }

        [Fact]
        public void Cleanup_OfTaxLettersUpToADate_DeletesThemInOneCommittedUnit_AndKeepsLaterLettersAndOtherDocuments()
        {
            var cleaner = Start().Container.Resolve<ICleanerService>();
            // Two letters fall within the bound, one on the first and one at 18:00 on the end day;
            // a third letter lies after it, and one document is a mailing.
            TaxDocument(DocumentContentType.Letter, new DateTime(2020, 3, 1));
            TaxDocument(DocumentContentType.Letter, new DateTime(2020, 3, 10, 18, 0, 0));
            var later = TaxDocument(DocumentContentType.Letter, new DateTime(2020, 3, 20));
            var mailing = TaxDocument(DocumentContentType.Distribution, new DateTime(2020, 3, 1));
            var progress = new Mock<IProgressReport>();

            // The screen's filter for 10.03.2020 (its end date is taken up to the day's end).
            cleaner.DatabaseCleanUp(false, false, false, true, false, false, progress.Object, d => d <= new DateTime(2020, 3, 11));

            // The survivors keep their insertion order. The later letter lies past the bound, and
            // the mailing is not of the Letter content type.
            Assert.Equal(new[] { later, mailing }, _taxDocuments);
            _taxScope.Verify(s => s.Commit());
            // The progress text must carry the number of deleted letters, 2.
            progress.Verify(p => p.ReportProgress("Письма ФНС: удалено 2"));
        }

        [Fact]
        public void Cleanup_WhoseFirstKindFails_ReportsTheErrorUncommitted_AndStillCleansTheNextKind()
        {
            var start = Start();
            var cleaner = start.Container.Resolve<ICleanerService>();
            TaxDocument(DocumentContentType.SosDistribution, new DateTime(2020, 3, 1));
            var failure = new InvalidOperationException("нет связи с базой");
            // Only a query whose first content type is Letter throws. The letter step therefore
            // fails, while other queries still fall back to the general setup that returns the
            // whole list.
            Mock.Get(start.Container.Resolve<ITaxDalFacade>().Repositories.DocumentRepository)
                .Setup(r => r.Query(It.Is<TaxDocumentQueryParam>(q => q.DocumentContentTypes[0] == DocumentContentType.Letter))).Throws(failure);
            var progress = new Mock<IProgressReport>();

            // Two kinds are requested, and the test expects the failing letter kind not to stop
            // the SosDistribution kind that follows.
            cleaner.DatabaseCleanUp(true, false, false, true, false, false, progress.Object, d => true);

            progress.Verify(p => p.ReportError(failure));
            progress.Verify(p => p.ReportProgress("Рассылки ФНС: удалено 1"));
            // Exactly one commit is expected: the failed kind's scope is never committed, and the
            // second kind's scope is.
            _taxScope.Verify(s => s.Commit(), Times.Once());
            Assert.Empty(_taxDocuments);
        }
    }
}
