/*
 * Reads and deletes connection records through LINQ to SQL on top of a generic repository base,
 * which calls the overrides here to query, build, create and locate entities. ExecuteQuery turns a
 * query object into a chain of AND-ed filters. One of those filters can be narrowed by the current
 * user's company access, held in the application state. Deleting a connection also queues deletion
 * of its sync info and of the queue items, documents without a transaction and disability sheets
 * stored under it.
 */
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Pribevio.DAL.Implementation.Repositories
{
    using Content = LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;

    internal class ConnectionRepository :
        BaseLTSqlQObjRepository<IConnection, Content.Connection, IConnectionBuilder, Content.PribevioDataContext, PribevioConnectionQueryParam>,
        IConnectionRepository
    {
        /// <summary>
        /// Source of the user-restriction switch and of the companies the current user may see;
        /// only the IsAvailable filter reads it.
        /// </summary>
        private readonly IApplicationDataState _appState;

        public ConnectionRepository(Func<Content.PribevioDataContext, UnitOfWork.IRepositoryMapper<IConnection, Content.Connection>> mapperGenerator, IApplicationDataState appState) : base(mapperGenerator)
        {
            _appState = appState;
        }

        /// <summary>
        /// Leaves _appState null, so an IsAvailable filter of true keeps every connection and false
        /// keeps none.
        /// </summary>
        public ConnectionRepository(Func<Content.PribevioDataContext, UnitOfWork.IRepositoryMapper<IConnection, Content.Connection>> mapperGenerator, Content.PribevioDataContext context) : base(mapperGenerator, context)
        {
        }

        /// <summary>
        /// Returns the given company identifiers that have at least one connection, once per
        /// matching connection, so a company with three connections appears three times; the order
        /// is not tied to the input.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Guid> FilterCompaniesByExistConnections(System.Collections.Generic.IEnumerable<Guid> companiesIdentifiers)
        {
            var companiesIdentifiersToString = companiesIdentifiers.Select(i => i.ToString()).ToArray();
            var result = new List<Guid>();
            // Chunks keep each translated IN list at 2000 values, below the 2100-parameter limit
            // SQL Server sets per command.
            var take = 2000;
            var skip = 0;
            do
            {
                var companiesToSelect = companiesIdentifiersToString.Skip(skip).Take(take);
                result.AddRange((from c in DataContext.Connections
                                 where companiesToSelect.Contains(c.Company.Identifier)
                                 select c.Company.Identifier).ToArray().Select
                                     (c => new Guid(c)));
                // Advances by the chunk's real size: 4500 ids give chunks of 2000, 2000 and 500,
                // so skip goes 0, 2000, 4000, 4500 and the loop stops. With no ids, one empty
                // query runs, skip stays 0 and the loop ends.
                skip += companiesToSelect.Count();
            } while (skip < companiesIdentifiersToString.Count());
            return result;
        }

        /// <summary>
        /// The base class calls this when a connection is deleted; each removal here is only queued
        /// and runs when the data context submits its changes.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IConnection entity)
        {
            var connectionIdentifier = entity.Identifier.ToString();

            if (entity.SyncInfo != null)
            {
                // Only the first sync info linked to this connection is removed.
                var syncInfo = DataContext.SyncInfos.FirstOrDefault(s => s.Connections.Any(c => c.Identifier == connectionIdentifier));
                if (syncInfo != null)
                {
                    DataContext.SyncInfos.DeleteOnSubmit(syncInfo);
                }
            }
            // Stores are removed together with the items that hold them; ToList materialises the
            // items once so the same list feeds both deletions.
            var pQueues = DataContext.ProcessingQueueItems.Where(i => i.Store != null && i.Store.Connection != null && i.Store.Connection.Identifier == connectionIdentifier).ToList();
            DataContext.ProcessingQueueItems.DeleteAllOnSubmit(pQueues);
            DataContext.Stores.DeleteAllOnSubmit(pQueues.Select(d => d.Store).ToList());

            // Documents that belong to a transaction are left in place, and so are their stores.
            var documents = DataContext.Documents.Where(d => d.Store != null && d.Store.Connection != null && d.Store.Connection.Identifier == connectionIdentifier && d.Transaction == null).ToList();
            DataContext.Documents.DeleteAllOnSubmit(documents);
            DataContext.Stores.DeleteAllOnSubmit(documents.Select(d => d.Store).ToList());

            var disabilities = DataContext.DisabiltySheets.Where(i => i.Store != null && i.Store.Connection != null && i.Store.Connection.Identifier == connectionIdentifier).ToList();
            DataContext.DisabiltySheets.DeleteAllOnSubmit(disabilities);
            DataContext.Stores.DeleteAllOnSubmit(disabilities.Select(d => d.Store).ToList());
        }

        /// <summary>
        /// Each set field of the query narrows the connections; company fields are read from the
        /// connection's company. Available connections are those of the companies the current user
        /// may see when the restrictions are on, and every connection when they are off.
        /// </summary>
        protected override IQueryable<Content.Connection> ExecuteQuery(Content.PribevioDataContext context, PribevioConnectionQueryParam query)
        {
            IQueryable<Content.Connection> connections = context.Connections;

            if (!string.IsNullOrEmpty(query.Identifier))
            {
                var identifier = query.Identifier;
                connections = connections.Where(c => c.Identifier == identifier);
            }

            if (query.CompanyIdentifier.HasValue)
            {
                var company = query.CompanyIdentifier.Value.ToString();
                connections = connections.Where(c => c.Company.Identifier == company);
            }

            // An empty list matches no connection, while null skips the filter.
            if (query.CompanyIdentifiers != null)
            {
                var identifiers = query.CompanyIdentifiers.Select(i => i.ToString()).ToArray();
                connections = connections.Where(c => identifiers.Contains(c.Company.Identifier));
            }

            if (query.ForArchiveCompany.HasValue)
            {
                // Example: if a company's Flags contain the IsArchive bit, Flags & mask is
                // nonzero, so its connections pass when ForArchiveCompany is true and are dropped
                // when it is false.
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
                // With restrictions on, true keeps connections of visible companies and false
                // keeps the rest.
                if (_appState != null && _appState.UseCurrentUserRestrictions)
                {
                    var available = _appState.CompaniesAvailableForCurrentUser.Select(c => c.Identifier.ToString()).ToArray();
                    connections = connections.Where(c => available.Contains(c.Company.Identifier) == isAvailable);
                }
                else if (!isAvailable)
                {
                    // Without restrictions every company counts as available, so asking for
                    // unavailable ones gives an always-false filter and an empty result.
                    connections = connections.Where(c => false);
                }
            }

            if (query.AllowSync.HasValue)
            {
                var allowSync = query.AllowSync.Value;
                connections = connections.Where(c => c.Company.IsAllowSync == allowSync);
            }

            if (!string.IsNullOrEmpty(query.RegNumber))
            {
                var regNumber = query.RegNumber;
                connections = connections.Where(c => c.RegNumber == regNumber);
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

            if (query.CanSedoRequest.HasValue)
            {
                var canSedoRequest = query.CanSedoRequest.Value;
                connections = connections.Where(c => c.CanSedoRequest == canSedoRequest);
            }

            return connections;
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
        /// Matches the stored row by the identifier's string form and returns null when none
        /// exists.
        /// </summary>
        protected override Content.Connection Find(IConnection bEntity)
        {
            var identifier = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == identifier);
        }
    }
}
