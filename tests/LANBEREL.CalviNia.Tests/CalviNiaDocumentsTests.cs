/*
 * Tests two parts of the CalviNia document handling. The first is the file-store mapper, which
 * turns a stored row plus its file into a business document. The second is the activity that
 * removes documents, each in its own unit of work. The mapper tests write files under a fresh
 * temporary root, using FilePathBuilder both to place the file and, inside the mapper, to find it
 * again; Dispose deletes everything created. The removal tests use small hand-written classes:
 * Facade exposes only the Documents repository, Units counts commits, Counters counts decrements
 * and Progress collects reported errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Builders;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.Enums;
using LANBEREL.CalviNia.DAL.Implementation;
using LANBEREL.CalviNia.DAL.Implementation.DataContext;
using LANBEREL.CalviNia.DAL.Implementation.Mappers;
using LANBEREL.CalviNia.DAL.Implementation.Utility;
using LANBEREL.CalviNia.DAL.Includes;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.CalviNia.DAL.Repositories;
using LANBEREL.CalviNia.LogicLayer.Enums;
using LANBEREL.CalviNia.LogicLayer.ReportingStatistic;
using LANBEREL.CalviNia.Module.Activities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.ProgressReport.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Specifications;
using Xunit;

namespace LANBEREL.CalviNia.Tests
{
    public class CalviNiaDocumentsTests : IDisposable
    {
        /// <summary>
        /// A unique root for each test instance; xUnit creates a new instance for every test, so
        /// tests never see each other's files.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public CalviNiaDocumentsTests()
        {
            Directory.CreateDirectory(_root);
        }

        public void Dispose()
        {
            // Off Windows the backslashes of the store's paths are part of the names, so the folders
            // and files of the store lie beside the root.
            var parent = Path.GetDirectoryName(_root);
            // Matching on the root's name as a prefix also catches siblings whose names begin with
            // it, as well as the root folder itself.
            foreach (var file in Directory.GetFiles(parent, Path.GetFileName(_root) + "*"))
                File.Delete(file);
            foreach (var directory in Directory.GetDirectories(parent, Path.GetFileName(_root) + "*"))
                Directory.Delete(directory, true);
        }

        [Fact]
        public void StoredReport_ListedFromTheFileStore_ComesWithItsReportInfoAndContent()
        {
            var created = new DateTime(2024, 4, 2);
            var company = new Company { Identifier = Guid.NewGuid().ToString() };
            // A stored row with connection, company and report info. State is held as an int and
            // Period as a short, and the mapper must turn both back into enums.
            var row = new Document
            {
                Identifier = Guid.NewGuid().ToString(),
                CreationDate = created,
                FileName = "Форма 1.xml",
                State = (int)DocumentState.Created,
                Connection = new Connection { Identifier = Guid.NewGuid().ToString(), Company = company },
                ReportInfo = new ReportInfo { FormName = "Форма 1", FormCode = "FORM1", Year = 2024, Period = (short)PeriodType.FirstQuart }
            };
            var paths = new FilePathBuilder(_root);
            // The content is written where the builder places this company's document for this
            // identifier and creation date, so the mapper finds it with an equal builder.
            File.WriteAllText(paths.GetPathForDocument(company.Identifier, row.Identifier, created), "<Файл/>");

            var context = new CalviNiaDataContext("Data Source=none");
            // The mapper gets the path builder and a factory that always returns the one context,
            // then converts the row.
            var document = new FilestoreDocumentMapper(paths, () => context).MapStorageToBusines(row);

            // Row identifiers are strings while the business document exposes a Guid, hence the
            // comparison through ToString.
            Assert.Equal(row.Connection.Identifier, document.ConnectionIdentifier.ToString());
            Assert.Equal(DocumentState.Created, document.State);
            Assert.Equal(PeriodType.FirstQuart, document.ReportInfo.Period);
            Assert.Equal("FORM1", document.ReportInfo.FormCode);
            // File.WriteAllText writes UTF-8 by default, so reading back as UTF-8 must give the
            // Cyrillic text unchanged.
            Assert.Equal("<Файл/>", new StreamReader(document.Content, Encoding.UTF8).ReadToEnd());
        }

        [Fact]
        public void StoredReportWithoutAFile_HasEmptyContent()
        {
            var company = new Company { Identifier = Guid.NewGuid().ToString() };
            var row = new Document
            {
                Identifier = Guid.NewGuid().ToString(),
                CreationDate = new DateTime(2024, 4, 2),
                Connection = new Connection { Identifier = Guid.NewGuid().ToString(), Company = company }
            };
            var context = new CalviNiaDataContext("Data Source=none");

            // No file is written and no ReportInfo is set. The expected result is a null report
            // info and an empty content stream rather than an exception.
            var document = new FilestoreDocumentMapper(new FilePathBuilder(_root), () => context).MapStorageToBusines(row);

            Assert.Null(document.ReportInfo);
            Assert.Equal(0, document.Content.Length);
        }

        [Fact]
        public void RemoveDocuments_DeletesEachInItsOwnCommittedScope_AndCountsDownTheDrafts()
        {
            var repository = new Documents();
            var units = new Units();
            var counters = new Counters();
            // Neither document fails. Each delete is expected to run in its own scope, giving two
            // commits and two decrements of the draft counter.
            var docs = new[] { new Doc("a.xml"), new Doc("b.xml") };
            // CalviNiaUoWService is given the Units object, so its commits are what Units.Commits
            // counts.
            var activities = new CalviNiaActivitiesSet(new Facade(repository), new CalviNiaUoWService(units), counters);
            var progress = new Progress();

            activities.GetRemoveDocumentsActivity(docs, null).Run(progress);

            Assert.Equal(docs, repository.Deleted);
            Assert.Equal(2, units.Commits);
            Assert.Equal(2, counters.Decrements);
            Assert.Empty(progress.Errors);
        }

        [Fact]
        public void RemoveDocuments_AFailedDeleteIsReported_TheOthersAreStillRemoved()
        {
            var failing = new Doc("bad.xml");
            // The first document throws on Delete; the second must still be removed.
            var repository = new Documents { Failing = failing };
            var units = new Units();
            var counters = new Counters();
            var good = new Doc("good.xml");
            var activities = new CalviNiaActivitiesSet(new Facade(repository), new CalviNiaUoWService(units), counters);
            var progress = new Progress();

            activities.GetRemoveDocumentsActivity(new IDocument[] { failing, good }, null).Run(progress);

            // Only the good document is recorded, only its scope commits and counts down, and the
            // failure arrives once through ReportError instead of escaping Run.
            Assert.Equal(new IDocument[] { good }, repository.Deleted);
            Assert.Equal(1, units.Commits);
            Assert.Equal(1, counters.Decrements);
            Assert.Single(progress.Errors);
        }

        /// <summary>
        /// A minimal document: a new Guid and the given file name, empty content, no report info,
        /// and an identity event that ignores handlers.
        /// </summary>
        private class Doc : IDocument
        {
            public Doc(string fileName) { FileName = fileName; Identifier = Guid.NewGuid(); }
            public Guid Identifier { get; set; }
            public event EventHandler<EventArgs<IEntity>> IdentityChanged { add { } remove { } }
            public bool IsContentChanged { get { return false; } }
            public Stream Content { get { return Stream.Null; } }
            public DateTime CreationDate { get; set; }
            public string FileName { get; set; }
            public Guid ConnectionIdentifier { get; set; }
            public DocumentState State { get; set; }
            public bool Viewed { get; set; }
            public string UserLogin { get; set; }
            public IReportInfo ReportInfo { get { return null; } }
            public void SetReportInfo(string formName, int year, PeriodType period, string formCode, string version) { }
        }

        /// <summary>
        /// Serves as both facade and repository set, returning itself as Repositories. Every member
        /// besides DocumentRepository throws NotSupportedException, so an unexpected call fails at
        /// once.
        /// </summary>
        private class Facade : ICalviNiaDalFacade, IRepositorySet
        {
            private readonly Documents _documents;
            public Facade(Documents documents) { _documents = documents; }
            public IRepositorySet Repositories { get { return this; } }
            public IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath) { throw new NotSupportedException(); }
            public IIncludesSets Includes { get { throw new NotSupportedException(); } }
            public IDocumentRepository DocumentRepository { get { return _documents; } }
            public IConnectionRepository ConnectionRepository { get { throw new NotSupportedException(); } }
        }

        private class Documents : IDocumentRepository
        {
            /// <summary>
            /// Documents deleted without error, in call order.
            /// </summary>
            public readonly List<IDocument> Deleted = new List<IDocument>();
            /// <summary>
            /// The one document whose Delete throws, compared by reference; null means every delete
            /// succeeds.
            /// </summary>
            public IDocument Failing;

            public void Delete(IDocument entity)
            {
                // Delete must run inside an open unit of work, checked through the ambient
                // UnitOfWork.Current. A failure here is thrown from Delete like any other delete
                // error.
                Assert.NotNull(LANBEREL.UnitOfWork.UnitOfWork.Current);
                if (entity == Failing)
                    throw new InvalidOperationException("locked");
                Deleted.Add(entity);
            }

            public IDocumentBuilder CreateNew() { throw new NotSupportedException(); }
            public void Save(IDocument entity) { throw new NotSupportedException(); }
            public IEnumerable<IDocument> Query(ISpecification<IDocument> specification) { throw new NotSupportedException(); }
            public IDocument Reload(IDocument entity, params IInclude<IDocument>[] includes) { throw new NotSupportedException(); }
            public void Refresh(IDocument entity) { throw new NotSupportedException(); }
            public IEnumerable<IDocument> Query(CalviNiaDocumentQueryParam query) { throw new NotSupportedException(); }
            public long QueryCount(CalviNiaDocumentQueryParam query) { throw new NotSupportedException(); }
            public IEnumerable<IDocument> Query(CalviNiaDocumentQueryParam query, params IInclude<IDocument>[] includes) { throw new NotSupportedException(); }
            public bool QueryExists(CalviNiaDocumentQueryParam query) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Create returns this same object every time, so Commits totals the commits of every unit
        /// the activity opens; Dispose does nothing.
        /// </summary>
        private class Units : ICalviNiaUoWFactory, IUnitOfWork
        {
            public int Commits;
            public IUnitOfWork Create() { return this; }
            public void Commit() { Commits++; }
            public void Dispose() { }
        }

        private class Counters : ICalviNiaReportingStatisticRepository
        {
            public int Decrements;
            /// <summary>
            /// Every decrement must target the Dirty counter; the company argument is not checked.
            /// </summary>
            public void DecrementCounter(ICompany company, CounterType counter) { Assert.Equal(CounterType.Dirty, counter); Decrements++; }
            public long GetCounter(ICompany company, CounterType counter) { throw new NotSupportedException(); }
            public void IncrementCounter(ICompany company, CounterType counter) { throw new NotSupportedException(); }
            public void Init() { throw new NotSupportedException(); }
            public IEnumerable<INextReportingInfo> GetNextReportingInfos(ICompany company) { throw new NotSupportedException(); }
            public IEnumerable<IDocumentInfo> GetIncomingTransactionInfos(ICompany company) { throw new NotSupportedException(); }
            public void SetReportSended(ICompany company, string identifier) { throw new NotSupportedException(); }
            public void AddIncomingTransaction(ICompany company, IDocument transaction, string description = null) { throw new NotSupportedException(); }
        }

        private class Progress : IProgressReport
        {
            /// <summary>
            /// Only exceptions passed to ReportError are kept; every other progress call is
            /// ignored.
            /// </summary>
            public readonly List<Exception> Errors = new List<Exception>();
            public void ReportProgress(string progress) { }
            public void ReportProgress(string progress, ProgressReportState progressState) { }
            public void ReportProgress(int percentage) { }
            public void ReportError(Exception ex) { Errors.Add(ex); }
            public void ReportError(string errorMessage) { }
            public void ReportValidationError(string errorMessage) { }
            public void AddAdditionalInformation(string key, object value) { }
            public void ReportHeader(string headerText) { }
        }
    }
}
