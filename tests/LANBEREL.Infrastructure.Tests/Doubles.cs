/*
 * Lets tests run production services with no database server and then read back what those
 * services did. The context counts interface-level submits and reports its disposal. The factory
 * wraps the library's LINQ to SQL factory and records every context it hands out. The enlistment
 * records how the ambient transaction ended. The settings store keeps its rows in a list, and the
 * facade over it exposes only that store and the backup lock store.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Transactions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Includes;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Specifications;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// A data context over no server whose SubmitChanges the tests count.
    /// </summary>
    internal sealed class ObservedContext : DataContext, IDataContext
    {
        /// <summary>
        /// The connection string names no server; the context is only asked to count submits and
        /// report disposal.
        /// </summary>
        public ObservedContext() : base("Data Source=(none);Initial Catalog=none;Integrated Security=True")
        {
        }

        /// <summary>
        /// Counts only calls made through IDataContext, because only that interface member is
        /// reimplemented here; calling the base class's own SubmitChanges leaves it unchanged.
        /// </summary>
        public int Submits { get; private set; }

        public bool Disposed { get; private set; }

        /// <summary>
        /// An explicit implementation: callers holding the context as IDataContext land here, and
        /// nothing is sent anywhere.
        /// </summary>
        void IDataContext.SubmitChanges()
        {
            Submits++;
        }

        /// <summary>
        /// The flag is set before the base disposal runs, so it reads true even if the base call
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Disposed = true;
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The infrastructure unit-of-work factory the program registers, over observed contexts.
    /// </summary>
    internal sealed class ObservedFactory : IInfrastructureUoWFactory
    {
        /// <summary>
        /// Wrapping the library factory rather than deriving from it means Create returns exactly
        /// what that factory builds, while the provider below records each context.
        /// </summary>
        private readonly LinqToSqlUnitOfWorkFactory<ObservedContext> _factory;

        public ObservedFactory()
        {
            // The lambda is kept as the factory's context provider; each time it is called, the
            // new context is appended to Contexts, so a test can count contexts and read each
            // one's Submits and Disposed.
            _factory = new LinqToSqlUnitOfWorkFactory<ObservedContext>().SetDataContextProvider(() =>
            {
                var context = new ObservedContext();
                Contexts.Add(context);
                return context;
            });
        }

        /// <summary>
        /// The property initializer runs before the constructor body, so the list already exists
        /// when the provider lambda first adds to it.
        /// </summary>
        public List<ObservedContext> Contexts { get; } = new List<ObservedContext>();

        /// <summary>
        /// Whether each unit of work gets its own context is the wrapped factory's choice; a test
        /// sees it as the growth of Contexts.Count.
        /// </summary>
        public IUnitOfWork Create()
        {
            return _factory.Create();
        }
    }

    /// <summary>
    /// Takes part in the ambient transaction and records how it ended.
    /// </summary>
    internal sealed class TransactionOutcome : IEnlistmentNotification
    {
        public string Outcome { get; private set; }

        /// <summary>
        /// Needs an ambient transaction: outside a TransactionScope, Transaction.Current is null
        /// and the enlistment call throws. The enlistment is volatile, so the outcome lives only in
        /// memory.
        /// </summary>
        public static TransactionOutcome EnlistInCurrent()
        {
            var outcome = new TransactionOutcome();
            Transaction.Current.EnlistVolatile(outcome, EnlistmentOptions.None);
            return outcome;
        }

        /// <summary>
        /// Votes yes at once, so this participant never causes a rollback; the outcome it records
        /// is decided by the other participants.
        /// </summary>
        public void Prepare(PreparingEnlistment preparingEnlistment) { preparingEnlistment.Prepared(); }

        /// <summary>
        /// Each callback records the outcome before calling Done, so the manager does not wait on
        /// this participant; Outcome stays null until one of them runs.
        /// </summary>
        public void Commit(Enlistment enlistment) { Outcome = "commit"; enlistment.Done(); }

        public void Rollback(Enlistment enlistment) { Outcome = "rollback"; enlistment.Done(); }

        public void InDoubt(Enlistment enlistment) { Outcome = "in doubt"; enlistment.Done(); }
    }

    /// <summary>
    /// Settable state for building the DAL facade directly; UseCurrentUserRestrictions is false and
    /// the company list empty until a test sets them.
    /// </summary>
    internal sealed class AppState : IApplicationDataState
    {
        public bool UseCurrentUserRestrictions { get; set; }

        public List<ICompany> CompaniesAvailableForCurrentUser { get; set; } = new List<ICompany>();
    }

    /// <summary>
    /// Rows of the settings table kept in memory, filtered as the settings repository filters them.
    /// </summary>
    internal sealed class InMemorySettingsRepository : ISettingsRepository
    {
        public List<ISetting> Rows { get; } = new List<ISetting>();

        /// <summary>
        /// The builder wraps a fresh entity; nothing reaches Rows until Save is called.
        /// </summary>
        public ISettingBuilder CreateNew() { return new SettingBuilder(new SettingEntity()); }

        /// <summary>
        /// Contains compares with Equals, so saving the same row twice keeps a single entry.
        /// </summary>
        public void Save(ISetting entity) { if (!Rows.Contains(entity)) Rows.Add(entity); }

        public void Delete(ISetting entity) { Rows.Remove(entity); }

        /// <summary>
        /// Both filters are optional: a null or empty Name matches every row, and a null Scope
        /// matches every scope. A row is kept when all of its scope bits lie within the queried
        /// ones. Row 1 against query 3 gives 1 &amp; 3 = 1, which equals 1, so it is kept; row 3
        /// against query 1 gives 1, not 3, so it is dropped; a row with scope 0 passes every scope
        /// query. ToList takes a snapshot, so later edits to Rows don't change a result already
        /// returned.
        /// </summary>
        public IEnumerable<ISetting> Query(SettingsQuery query)
        {
            return Rows.Where(s => (string.IsNullOrEmpty(query.Name) || s.Name == query.Name)
                                   && (!query.Scope.HasValue || ((int)s.Scope & (int)query.Scope.Value) == (int)s.Scope)).ToList();
        }

        public long QueryCount(SettingsQuery query) { return Query(query).LongCount(); }

        /// <summary>
        /// Includes are ignored because in-memory rows have nothing further to load.
        /// </summary>
        public IEnumerable<ISetting> Query(SettingsQuery query, params IInclude<ISetting>[] includes) { return Query(query); }

        public bool QueryExists(SettingsQuery query) { return Query(query).Any(); }

        /// <summary>
        /// The specification is tested against each row in memory, and the result is copied to a
        /// list.
        /// </summary>
        public IEnumerable<ISetting> Query(ISpecification<ISetting> specification) { return Rows.Where(specification.IsSatisfiedBy).ToList(); }

        /// <summary>
        /// Reload returns the same instance and Refresh does nothing, since the rows exist only in
        /// this list.
        /// </summary>
        public ISetting Reload(ISetting entity, params IInclude<ISetting>[] includes) { return entity; }

        public void Refresh(ISetting entity) { }
    }

    /// <summary>
    /// The DAL facade with only its settings store, kept in memory.
    /// </summary>
    internal sealed class SettingsOnlyFacade : IInfrastructureDalFacade, IRepositorySet
    {
        /// <summary>
        /// A single store per facade; both Settings and SettingsRepository return it.
        /// </summary>
        public InMemorySettingsRepository Settings { get; } = new InMemorySettingsRepository();

        /// <summary>
        /// The facade is its own repository set, so Repositories.SettingsRepository reaches the
        /// store above.
        /// </summary>
        public IRepositorySet Repositories { get { return this; } }
        /// <summary>
        /// Every member other than settings and the backup lock throws NotSupportedException, so a
        /// test that reaches any other store fails at once.
        /// </summary>
        public IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath) { throw new NotSupportedException(); }
        public ISpecificationsSets Specifications { get { throw new NotSupportedException(); } }
        public IIncludesSets Includes { get { throw new NotSupportedException(); } }

        public ISettingsRepository SettingsRepository { get { return Settings; } }
        public ICompanyGroupsRepository CompanyGroupsRepository { get { throw new NotSupportedException(); } }
        public IReceivedInnRepository ReceivedInnRepository { get { throw new NotSupportedException(); } }
        public ICompaniesRepository CompaniesRepository { get { throw new NotSupportedException(); } }
        public ITaxParamsRepository TaxparamsRepository { get { throw new NotSupportedException(); } }
        public ISessionRepository SessionRepository { get { throw new NotSupportedException(); } }
        public IPendingActionRepository PendingActionRepository { get { throw new NotSupportedException(); } }
        public IReportingInformationRepository ReportingInfoRepository { get { throw new NotSupportedException(); } }
        /// <summary>
        /// Settable so a test can supply its own lock store; it stays null until set.
        /// </summary>
        public IBackupLockRepository BackupLockRepository { get; set; }
        public IUpdateLockRepository UpdateLockRepository { get { throw new NotSupportedException(); } }
        public IReportingDisabledColumnsRepository ReportingDisabledColumnsRepository { get { throw new NotSupportedException(); } }
        public IUserActionsRepository UserActionsRepository { get { throw new NotSupportedException(); } }
        public IUserRepository UserRepository { get { throw new NotSupportedException(); } }
    }
}
