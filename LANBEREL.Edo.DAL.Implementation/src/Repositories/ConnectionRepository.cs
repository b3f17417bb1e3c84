/*
 * LINQ to SQL repository for connections: it filters Connection rows by query parameters, maps
 * them to the IConnection business entity, and queues removal of dependent rows when a connection
 * is deleted. Identifiers are compared in the database as strings, so every lookup converts the
 * business identifier with ToString first. Deletions are only queued with DeleteOnSubmit and take
 * effect when the data context is submitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;
using LANBEREL.Infrastructure.DAL.Enums;
using Document = LANBEREL.Edo.DAL.Implementation.Content.DataContext.Document;

namespace LANBEREL.Edo.DAL.Implementation.Repositories
{
    internal class ConnectionRepository : BaseLTSqlQObjRepository<IConnection, Connection, IConnectionBuilder, EdoDataContext, EdoConnectionQueryParam>,
        IConnectionRepository
    {
        private readonly IApplicationDataState _appState;

        /// <summary>
        /// Keeps the application data state, which ExecuteQuery needs for per-user company
        /// restrictions.
        /// </summary>
        public ConnectionRepository(Func<EdoDataContext, IRepositoryMapper<IConnection, Connection>> mapperGenerator, IApplicationDataState appState)
            : base(mapperGenerator)
        {
            _appState = appState;
        }

        /// <summary>
        /// Binds to a given data context but leaves _appState null, so the IsAvailable filter then
        /// behaves as if restrictions were off.
        /// </summary>
        public ConnectionRepository(Func<EdoDataContext, IRepositoryMapper<IConnection, Connection>> mapperGenerator, EdoDataContext context) : base(mapperGenerator, context)
        {
        }

        /// <summary>
        /// Queues deletion of everything tied to the connection: its sync info, its documents and
        /// their stores, those documents' signatures and their stores, and its messages plus their
        /// related messages with MIME and zip stores.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IConnection entity)
        {
            var connectionIdentifier = entity.Identifier.ToString();

            // The entity's SyncInfo only decides whether to look; the row deleted is found in the
            // database by connection identifier.
            if (entity.SyncInfo != null)
            {
                var syncInfo = DataContext.SyncInfos.FirstOrDefault(s => s.Connections.Any(c => c.Identifier == connectionIdentifier));
                if (syncInfo != null)
                {
                    DataContext.SyncInfos.DeleteOnSubmit(syncInfo);
                }
            }

            // ToList materialises the documents so their Store and Signatures can still be read
            // after they are queued for deletion.
            var documents = DataContext.Documents.Where(d => d.Connection.Identifier == connectionIdentifier).ToList();

            DataContext.Stores.DeleteAllOnSubmit(documents.Where(d => d.Store != null).Select(d => d.Store).ToList());
            DataContext.Documents.DeleteAllOnSubmit(documents);

            var signatures = documents.SelectMany(d => d.Signatures).ToList();

            DataContext.Signatures.DeleteAllOnSubmit(signatures);
            DataContext.Stores.DeleteAllOnSubmit(signatures.Where(d => d.Store != null).Select(d => d.Store).ToList());

            var messages = DataContext.Messages.Where(m => m.Connection != null && m.Connection.Identifier == connectionIdentifier).ToList();
            // Related messages are collected one level deep only; messages related to those are
            // not added.
            messages.AddRange(messages.SelectMany(m => m.RelatedMessages).ToList());

            DataContext.Messages.DeleteAllOnSubmit(messages);
            DataContext.Stores.DeleteAllOnSubmit(messages.Where(d => d.MimeStore != null).Select(d => d.MimeStore).ToList());
            DataContext.Stores.DeleteAllOnSubmit(messages.Where(d => d.ZipStore != null).Select(d => d.ZipStore).ToList());
        }

        /// <summary>
        /// Each set field of the query narrows the connections; IsAvailable keeps the connections of
        /// the companies the current user may see (or, when restrictions are off, all of them).
        /// </summary>
        protected override IQueryable<Connection> ExecuteQuery(EdoDataContext context, EdoConnectionQueryParam query)
        {
            IQueryable<Connection> result = context.Connections;

            // Each filter is applied only when its parameter is set, so an empty query returns
            // every connection.
            if (query.Identifier.HasValue)
            {
                var identifier = query.Identifier.Value.ToString();
                result = result.Where(c => c.Identifier == identifier);
            }
            if (query.CompanyIdentifiers != null)
            {
                var identifiers = query.CompanyIdentifiers.Select(i => i.ToString());
                result = result.Where(ExpressionExtensions.BuildContainsExpression<Connection, string>(c => c.Company.Identifier, identifiers));
            }
            if (query.Inn != null)
                result = result.Where(c => c.Company.Inn == query.Inn);
            if (query.IsArchive.HasValue)
            {
                // Archive state is a bit in Company.Flags. The test (Flags & IsArchive) != 0 is
                // compared with the requested value, so IsArchive false keeps only companies with
                // the bit clear.
                var archive = (long)CompanyFlags.IsArchive;
                var isArchive = query.IsArchive.Value;
                result = result.Where(c => ((c.Company.Flags & archive) != 0) == isArchive);
            }
            if (query.IsAllowSync.HasValue)
                result = result.Where(c => c.Company.IsAllowSync == query.IsAllowSync.Value);
            if (query.IsFullMode.HasValue)
                result = result.Where(c => c.ConnectionWorkMode == query.IsFullMode.Value);
            if (query.IsAvailable.HasValue)
            {
                var isAvailable = query.IsAvailable.Value;
                if (_appState != null && _appState.UseCurrentUserRestrictions)
                {
                    // The available identifiers are materialised into a local string array so that
                    // Contains can be translated into the SQL query.
                    var available = _appState.CompaniesAvailableForCurrentUser.Select(c => c.Identifier.ToString()).ToArray();
                    result = result.Where(c => available.Contains(c.Company.Identifier) == isAvailable);
                }
                else if (!isAvailable)
                {
                    // Without restrictions every connection counts as available, so a request for
                    // unavailable ones gets an always-false filter and an empty result.
                    result = result.Where(c => false);
                }
            }

            return result;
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
        /// Matches the stored row by the string form of the entity's identifier and returns null
        /// when no row has it.
        /// </summary>
        protected override Connection Find(IConnection bEntity)
        {
            var key = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == key);
        }

        private void DeleteMessage(Message messge)
        {
            if (messge.MimeStore != null)
            {
                DataContext.Stores.DeleteOnSubmit(messge.MimeStore);
            }

            if (messge.ZipStore != null)
            {
                DataContext.Stores.DeleteOnSubmit(messge.ZipStore);
            }

            DataContext.Messages.DeleteOnSubmit(messge);
        }
    }
}
