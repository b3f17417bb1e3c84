/*
 * Data access for connection entities over the LINQ to SQL FsgsDataContext, built on a generic
 * base repository. ExecuteQuery turns a query parameter object into a chain of ANDed Where
 * filters, with the current user's company restrictions applied when requested. The delete hook
 * queues removal of the connection's sync settings and of its documents that have no transaction,
 * together with their stores. FilterCompaniesByExistConnections queries in fixed-size batches.
 * Identifiers are stored as strings in the database, so Guid values are converted with ToString
 * before any comparison.
 */
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Fsgs.DAL.Implementation.Repositories
{
    /// <summary>
    /// Репозиторий для работы с бизнес сущностью подключения (<see cref="IConnection"/>)
    /// Вся логика доступа к данным в контексте репозитория
    /// </summary>
    internal class ConnectionRepository : BaseLTSqlQObjRepository<IConnection, Connection, IConnectionBuilder, FsgsDataContext, FsgsConnectionQueryParam>, IConnectionRepository
    {
        #region ctor

        /// <summary>
        /// Set only by the first constructor and null with the second; ExecuteQuery then acts as if
        /// user restrictions were off.
        /// </summary>
        private readonly IApplicationDataState _appState;

        public ConnectionRepository(Func<FsgsDataContext, IRepositoryMapper<IConnection, Connection>> mapperGenerator, IApplicationDataState appState)
            : base(mapperGenerator)
        {
            this._appState = appState;
        }

        /// <summary>
        /// This overload works against the given context and leaves _appState null.
        /// </summary>
        public ConnectionRepository(Func<FsgsDataContext, IRepositoryMapper<IConnection, Connection>> mapperGenerator, FsgsDataContext context)
            : base(mapperGenerator, context)
        {
        }

        #endregion

        #region Implementation of IRepository

        /// <summary>
        /// Фильтрация компаний по наличию подключений.
        /// Те компании, у которых есть хотябы одно подключение.
        /// </summary>
        /// <param name="companiesIdentifiers">Идентификаторы компаний</param>
        /// <returns>Идентификаторы компаний с подключениями</returns>
        public IEnumerable<Guid> FilterCompaniesByExistConnections(IEnumerable<Guid> companiesIdentifiers)
        {
            // Converted to strings once, because the stored company identifiers are strings.
            var companiesIdentifiersSource = companiesIdentifiers.Select(i => i.ToString()).ToArray();
            List<Guid> companiesIdentifiersWithConnections = new List<Guid>();
            int skipStep = 0;
            // Batching keeps each Contains list, translated to an SQL IN list, below the SQL
            // Server limit of 2100 parameters. For example, 4500 identifiers give batches of 2000,
            // 2000 and 500; skipStep goes 0, 2000, 4000, 4500 and the loop stops.
            const int takeStep = 2000;         
            do
            {
                var companies = companiesIdentifiersSource.Skip(skipStep).Take(takeStep);
                // One identifier is added per matching connection, with no Distinct, so a company
                // with three connections appears three times in the result.
                companiesIdentifiersWithConnections.AddRange(DataContext.Connections
                    .Where(c => companies.Contains(c.Company.Identifier)).Select(c => c.Company.Identifier).ToArray().Select(c => new Guid(c)));
                // With empty input the single pass takes nothing, skipStep stays 0 and the check 0
                // < 0 ends the loop, returning an empty list.
                skipStep += companies.Count();
            } while (skipStep < companiesIdentifiers.Count());

            return companiesIdentifiersWithConnections;
        }

        protected override void AdditionalActionsWhenDeleting(IConnection entity)
        {
            // Converted to a string because the stored identifiers are strings.
            string connectionIdentifier = entity.Identifier.ToString();
            //Удаление зависимостей

            //Удаление настроек синхронизации подключения
            if (entity.SyncInfo != null)
            {
                // Finds the sync record linked to any connection with this identifier; the
                // deletion is only queued and takes effect when the context submits changes.
                var syncInfo = this.DataContext.SyncInfos.FirstOrDefault(s => s.Connections.Any(c => c.Identifier == connectionIdentifier));
                if (syncInfo != null)
                    this.DataContext.SyncInfos.DeleteOnSubmit(syncInfo);
            }

            //Удаляем документы, их склад
            var documentsToDelete = this.DataContext.Documents
                .Where(d => d.Store != null && d.Store.Connection != null && d.Store.Connection.Identifier == connectionIdentifier 
                    && d.Transaction == null)
                .ToList();

            // Only documents whose store belongs to this connection and that have no transaction
            // are removed; documents tied to a transaction are left in place.
            DataContext.Documents.DeleteAllOnSubmit(documentsToDelete);
            // The stores of those documents are queued for deletion as well, one entry per
            // document.
            DataContext.Stores.DeleteAllOnSubmit(documentsToDelete.Select(d => d.Store).ToList());
        }

        protected override IConnectionBuilder GetBuilder(IConnection entity)
        {
            return new ConnectionBuilder(entity);
        }

        protected override IConnection GetNewBusinessEntity()
        {
            return new ConnectionEntity();
        }

        /// <summary>
        /// Each set field of the query narrows the connections; company fields are read from the
        /// connection's company. Available connections are those of the companies the current user
        /// may see when the restrictions are on, and every connection when they are off.
        /// </summary>
        protected override IQueryable<Connection> ExecuteQuery(FsgsDataContext context, FsgsConnectionQueryParam query)
        {
            // Each filter below is added only when its query field is set, and all of them combine
            // with AND.
            IQueryable<Connection> connections = context.Connections;

            if (!string.IsNullOrEmpty(query.Identifier))
            {
                var identifier = query.Identifier;
                connections = connections.Where(c => c.Identifier == identifier);
            }

            if (query.ConnectionIdentifiers != null)
            {
                // A non-null but empty list matches no connection, because Contains over an empty
                // array is always false.
                var identifiers = query.ConnectionIdentifiers.Select(i => i.ToString()).ToArray();
                connections = connections.Where(c => identifiers.Contains(c.Identifier));
            }

            if (query.CompanyIdentifiers != null)
            {
                var identifiers = query.CompanyIdentifiers.Select(i => i.ToString()).ToArray();
                connections = connections.Where(c => identifiers.Contains(c.Company.Identifier));
            }

            if (query.DepartmentIdentifier.HasValue)
            {
                var department = query.DepartmentIdentifier.Value.ToString();
                connections = connections.Where(c => c.Department.Identifier == department);
            }

            if (query.ForArchiveCompany.HasValue)
            {
                // A row matches when the IsArchive bit of the company flags agrees with the
                // requested value: ForArchiveCompany true keeps companies with the bit set, false
                // keeps those without it.
                var mask = (long)LANBEREL.Infrastructure.DAL.Enums.CompanyFlags.IsArchive;
                var isArchive = query.ForArchiveCompany.Value;
                connections = connections.Where(c => ((c.Company.Flags & mask) != 0) == isArchive);
            }

            if (query.CanExchangeMail.HasValue)
            {
                var canExchangeMail = query.CanExchangeMail.Value;
                connections = connections.Where(c => c.CanExchangeMail == canExchangeMail);
            }

            if (query.IsAvailable.HasValue)
            {
                var isAvailable = query.IsAvailable.Value;
                // With restrictions on, IsAvailable true keeps connections of companies visible to
                // the current user and false keeps all the others.
                if (_appState != null && _appState.UseCurrentUserRestrictions)
                {
                    var available = _appState.CompaniesAvailableForCurrentUser.Select(c => c.Identifier.ToString()).ToArray();
                    connections = connections.Where(c => available.Contains(c.Company.Identifier) == isAvailable);
                }
                else if (!isAvailable)
                {
                    // With restrictions off every connection counts as available, so asking for
                    // unavailable ones returns nothing, while asking for available ones adds no
                    // filter.
                    connections = connections.Where(c => false);
                }
            }

            if (!string.IsNullOrEmpty(query.Okpo))
            {
                var okpo = query.Okpo;
                connections = connections.Where(c => c.Okpo == okpo);
            }

            if (!string.IsNullOrEmpty(query.Inn))
            {
                var inn = query.Inn;
                connections = connections.Where(c => c.Company.Inn == inn);
            }

            if (query.AllowSync.HasValue)
            {
                var allowSync = query.AllowSync.Value;
                connections = connections.Where(c => c.Company.IsAllowSync == allowSync);
            }

            if (!string.IsNullOrEmpty(query.Email))
            {
                var email = query.Email;
                connections = connections.Where(c => c.Email == email);
            }

            if (query.RepresentedForCompanyIdentifier.HasValue)
            {
                var representative = query.RepresentedForCompanyIdentifier.Value.ToString();
                // Keeps connections whose company is represented by the given company.
                connections = connections.Where(c => c.Company.RepresentedByIdentifier == representative);
            }

            return connections;
        }

        protected override Connection Find(IConnection bEntity)
        {
            string identifier = bEntity.Identifier.ToString();
            // Looks up the table row by string identifier and returns null when there is none.
            return Table.FirstOrDefault(e => e.Identifier == identifier);
        }

        #endregion
    }
}
