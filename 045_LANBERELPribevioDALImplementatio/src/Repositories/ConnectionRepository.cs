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
        private readonly IApplicationDataState _appState;

        public ConnectionRepository(Func<Content.PribevioDataContext, UnitOfWork.IRepositoryMapper<IConnection, Content.Connection>> mapperGenerator, IApplicationDataState appState) : base(mapperGenerator)
        {
            _appState = appState;
        }

        public ConnectionRepository(Func<Content.PribevioDataContext, UnitOfWork.IRepositoryMapper<IConnection, Content.Connection>> mapperGenerator, Content.PribevioDataContext context) : base(mapperGenerator, context)
        {
        }

        /// <summary>
        /// Looks up connections in batches of 2000 identifiers, so each query's Contains list, sent
        /// as SQL IN parameters, stays under SQL Server's limit of about 2100 parameters. For
        /// example, 4500 identifiers give batches of 2000, 2000 and 500.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Guid> FilterCompaniesByExistConnections(System.Collections.Generic.IEnumerable<Guid> companiesIdentifiers)
        {
            // Company identifiers are stored as strings, so the Guids are compared in string form.
            var companiesIdentifiersToString = companiesIdentifiers.Select(i => i.ToString()).ToArray();
            IList<Guid> result = new List<Guid>();
            var take = 2000;
            var skip = 0;
            do
            {
                var companiesToSelect = companiesIdentifiersToString.Skip(skip).Take(take);
                // One company with several connections appears once per connection, so the result
                // can hold duplicates.
                result.AddRange((from c in DataContext.Connections
                                 where companiesToSelect.Contains(c.Company.Identifier)
                                 select c.Company.Identifier).ToArray().Select
                                     (c => new Guid(c)));
                // On empty input the single pass sees an empty batch, skip stays 0, and the loop
                // ends with an empty result.
                skip += companiesToSelect.Count();
            } while (skip < companiesIdentifiersToString.Count());
            return result;
        }

        /// <summary>
        /// Only marks rows for deletion; they are removed when the data context is submitted.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IConnection entity)
        {
            var connectionIdentifier = entity.Identifier.ToString();

            if (entity.SyncInfo != null)
            {
                // The sync record is reached through its link to this connection, not through
                // entity.SyncInfo.
                var syncInfo = DataContext.SyncInfos.FirstOrDefault(s => s.Connections.Any(c => c.Identifier == connectionIdentifier));
                if (syncInfo != null)
                {
                    DataContext.SyncInfos.DeleteOnSubmit(syncInfo);
                }
            }
            var pQueues = DataContext.ProcessingQueueItems.Where(i => i.Store != null && i.Store.Connection != null && i.Store.Connection.Identifier == connectionIdentifier).ToList();
            DataContext.ProcessingQueueItems.DeleteAllOnSubmit(pQueues);
            // Each queued item's store is deleted together with the item.
            DataContext.Stores.DeleteAllOnSubmit(pQueues.Select(d => d.Store).ToList());

            // Documents already tied to a transaction are kept, together with their stores.
            var documents = DataContext.Documents.Where(d => d.Store != null && d.Store.Connection != null && d.Store.Connection.Identifier == connectionIdentifier && d.Transaction == null).ToList();
            DataContext.Documents.DeleteAllOnSubmit(documents);
            DataContext.Stores.DeleteAllOnSubmit(documents.Select(d => d.Store).ToList());

            var disabilities = DataContext.DisabiltySheets.Where(i => i.Store != null && i.Store.Connection != null && i.Store.Connection.Identifier == connectionIdentifier).ToList();
            DataContext.DisabiltySheets.DeleteAllOnSubmit(disabilities);
            DataContext.Stores.DeleteAllOnSubmit(disabilities.Select(d => d.Store).ToList());
        }

        protected override IConnectionBuilder GetBuilder(IConnection entity)
        {
            return new ConnectionBuilder(entity);
        }

        protected override IConnection GetNewBusinessEntity()
        {
            return new ConnectionEntity();
        }

        protected override Content.Connection Find(IConnection bEntity)
        {
            var identifier = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == identifier);
        }
    }
}
