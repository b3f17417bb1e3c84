/*
 * Runs the declaration check and removal activities over hand-written fakes. A delegate stands in
 * for the format checker, an in-memory repository records saves and deletes, and one object serves
 * as both unit-of-work factory and unit of work and counts commits. A statistics fake records
 * decremented counters, and a progress fake keeps errors. Every fake member the activities are not
 * expected to reach throws NotSupportedException. The repository asserts that a unit of work is
 * current on each write, so the activities must save and delete inside a unit of work opened
 * through FsrarUoWService over the shared Units.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Builders;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.DAL.Implementation;
using LANBEREL.Fsrar.DAL.Includes;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.DAL.Repositories;
using LANBEREL.Fsrar.FormInfrastructure.Talmetra;
using LANBEREL.Fsrar.LogicLayer.Activities;
using LANBEREL.Fsrar.LogicLayer.Enums;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Fsrar.Module.Activities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.ProgressReport.Enums;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Specifications;
using Xunit;

namespace LANBEREL.Fsrar.Tests
{
    /// <summary>
    /// The check and the removal of declarations over the alcohol register store: the store's
    /// repository is an in-memory one under the store's own scope service.
    /// </summary>
    public class FsrarDocumentsTests
    {
        /// <summary>
        /// These are the UTF-8 bytes of a minimal form-11 declaration. The first test decodes what
        /// the checker receives as UTF-8 and compares it with the same literal, so the Cyrillic
        /// names must survive the round trip.
        /// </summary>
        private static readonly byte[] Declaration = Encoding.UTF8.GetBytes("<Файл><ФормаОтч НомФорм=\"11\"/></Файл>");

        /// <summary>
        /// xUnit creates a new class instance for each test, so every test starts with empty
        /// recorders and a zero commit count.
        /// </summary>
        private readonly Documents _documents = new Documents();
        private readonly Units _units = new Units();
        private readonly Progress _progress = new Progress();

        /// <summary>
        /// A fresh identifier per call keeps two declarations in one test distinct; the content
        /// delegate writes the whole byte array, and the signatures delegate yields none.
        /// </summary>
        private static DocumentEntity NewDeclaration(DocumentState state = DocumentState.Created)
        {
            return new DocumentEntity(s => s.Write(Declaration, 0, Declaration.Length), () => new ISignature[0])
            {
                Identifier = Guid.NewGuid(),
                FileName = "R1_0000000001_20240101.xml",
                State = state
            };
        }

        /// <summary>
        /// Only the checker, a facade over the shared Documents, the unit-of-work service over the
        /// shared Units and the document are supplied; the other arguments are null.
        /// </summary>
        private CheckDocumentActivity Check(IDocument document, Func<Stream, ITalmetraResult> check)
        {
            return new CheckDocumentActivity(new Talmetra(check), new Facade(_documents), new FsrarUoWService(_units), null, null, document, null, null);
        }

        [Fact]
        public void Declaration_WithFormatErrors_IsMarkedAsFailedTheCheckAndSaved()
        {
            var document = NewDeclaration();
            string checkedText = null;
            var activity = Check(document, s =>
            {
                // Captures the full text the checker was handed, which shows the activity passes
                // the whole content from its start.
                checkedText = new StreamReader(s, Encoding.UTF8).ReadToEnd();
                return new TalmetraResult(new[] { new CustomTalmetraError("Не заполнен ИНН") });
            });

            activity.Run(_progress);

            Assert.Equal("<Файл><ФормаОтч НомФорм=\"11\"/></Файл>", checkedText);
            Assert.False(activity.IsDocumentValid);
            Assert.Equal(CheckDocumentState.Error, document.CheckState);
            // Assert.Same requires the very document object to be saved, and only once, under a
            // single commit.
            Assert.Same(document, Assert.Single(_documents.Saved));
            Assert.Equal(1, _units.Commits);
            // One checker error gives one validation message.
            Assert.Single(_progress.ValidationErrors);
        }

        [Fact]
        public void Declaration_WithoutErrors_PassesTheCheck()
        {
            var document = NewDeclaration();
            var activity = Check(document, s => new TalmetraResult(new ITalmetraError[0]));

            activity.Run(_progress);

            // An empty error list counts as valid and sets the Validate check state.
            Assert.True(activity.IsDocumentValid);
            Assert.Equal(CheckDocumentState.Validate, document.CheckState);
            Assert.Empty(_progress.ValidationErrors);
        }

        [Fact]
        public void ACheckThatFails_LeavesTheDeclarationUnchecked_AndIsReported()
        {
            var document = NewDeclaration();
            // Preset to Validate, so the test shows that a failed check resets the state to None
            // instead of keeping the earlier result.
            document.CheckState = CheckDocumentState.Validate;
            var activity = Check(document, s => { throw new InvalidOperationException("schema not found"); });

            activity.Run(_progress);

            // IsDocumentValid is a nullable flag: null means no verdict, which differs from the
            // false of a document with errors.
            Assert.Null(activity.IsDocumentValid);
            Assert.Equal(CheckDocumentState.None, document.CheckState);
            // The exception reaches the progress report through ReportError exactly once, and the
            // reset state is still saved.
            Assert.Single(_progress.Errors);
            Assert.Single(_documents.Saved);
        }

        [Fact]
        public void RemovedDeclarations_CountDownTheCounterOfTheirState()
        {
            var draft = NewDeclaration(DocumentState.Created);
            var unloaded = NewDeclaration(DocumentState.Unloaded);
            var counters = new Counters();

            // Two documents in different states are removed in one run, with the statistics fake
            // as the counter repository.
            new RemoveDocumentsActivity(new IDocument[] { draft, unloaded }, new Facade(_documents), new FsrarUoWService(_units), counters, null).Run(_progress);

            Assert.Equal(new IDocument[] { draft, unloaded }, _documents.Deleted);
            // Two documents give two commits, one per removal.
            Assert.Equal(2, _units.Commits);
            // A Created document counts down Dirty and an Unloaded one counts down Unloaded, in
            // the order the documents were given.
            Assert.Collection(counters.Decremented, c => Assert.Equal(CounterType.Dirty, c), c => Assert.Equal(CounterType.Unloaded, c));
        }

        private class Talmetra : IFsrarTalmetraService
        {
            private readonly Func<Stream, ITalmetraResult> _check;
            public Talmetra(Func<Stream, ITalmetraResult> check) { _check = check; }
            public ITalmetraResult Check(Stream data) { return _check(data); }
        }

        /// <summary>
        /// Serves as its own repository set; only DocumentRepository works, and every other member
        /// throws.
        /// </summary>
        private class Facade : IFsrarDalFacade, IRepositorySet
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
            public readonly List<IDocument> Saved = new List<IDocument>();
            public readonly List<IDocument> Deleted = new List<IDocument>();

            public void Save(IDocument entity)
            {
                // A write outside a unit of work throws here before reaching Saved, so the count
                // assertions then fail.
                Assert.NotNull(LANBEREL.UnitOfWork.UnitOfWork.Current);
                Saved.Add(entity);
            }

            public void Delete(IDocument entity)
            {
                Assert.NotNull(LANBEREL.UnitOfWork.UnitOfWork.Current);
                Deleted.Add(entity);
            }

            public void SetViewed(string connectionIdentifier, DocumentState? state) { throw new NotSupportedException(); }
            public IDocumentBuilder CreateNew() { throw new NotSupportedException(); }
            public IEnumerable<IDocument> Query(ISpecification<IDocument> specification) { throw new NotSupportedException(); }
            public IDocument Reload(IDocument entity, params IInclude<IDocument>[] includes) { throw new NotSupportedException(); }
            public void Refresh(IDocument entity) { throw new NotSupportedException(); }
            public IEnumerable<IDocument> Query(FsrarDocumentQueryParam query) { throw new NotSupportedException(); }
            public long QueryCount(FsrarDocumentQueryParam query) { throw new NotSupportedException(); }
            public IEnumerable<IDocument> Query(FsrarDocumentQueryParam query, params IInclude<IDocument>[] includes) { throw new NotSupportedException(); }
            public bool QueryExists(FsrarDocumentQueryParam query) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Create returns this same object, so Commits adds up across every unit of work opened in
        /// a test; Dispose does nothing.
        /// </summary>
        private class Units : IFsrarUoWFactory, IUnitOfWork
        {
            public int Commits;
            public IUnitOfWork Create() { return this; }
            public void Commit() { Commits++; }
            public void Dispose() { }
        }

        private class Counters : IFsrarReportingStatisticRepository
        {
            public readonly List<CounterType> Decremented = new List<CounterType>();
            /// <summary>
            /// Records only the counter type and ignores the company.
            /// </summary>
            public void DecrementCounter(ICompany company, CounterType counter) { Decremented.Add(counter); }
            public long GetCounter(ICompany company, CounterType counter) { throw new NotSupportedException(); }
            public void IncrementCounter(ICompany company, CounterType counter) { throw new NotSupportedException(); }
            public void Init() { throw new NotSupportedException(); }
            public IEnumerable<INextReportingInfo> GetNextReportingInfos(ICompany company) { throw new NotSupportedException(); }
            public IEnumerable<IDocumentInfo> GetIncomingTransactionInfos(ICompany company) { throw new NotSupportedException(); }
            public void SetReportSended(ICompany company, string identifier) { throw new NotSupportedException(); }
            public void AddIncomingTransaction(ICompany company, IDocument transaction, string description = null) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Keeps exceptions and validation messages; plain error strings and progress messages are
        /// dropped.
        /// </summary>
        private class Progress : IProgressReport
        {
            public readonly List<Exception> Errors = new List<Exception>();
            public readonly List<string> ValidationErrors = new List<string>();
            public void ReportProgress(string progress) { }
            public void ReportProgress(string progress, ProgressReportState progressState) { }
            public void ReportProgress(int percentage) { }
            public void ReportError(Exception ex) { Errors.Add(ex); }
            public void ReportError(string errorMessage) { }
            public void ReportValidationError(string errorMessage) { ValidationErrors.Add(errorMessage); }
            public void AddAdditionalInformation(string key, object value) { }
            public void ReportHeader(string headerText) { }
        }
    }
}
