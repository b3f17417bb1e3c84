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
using Document = LANBEREL.Edo.DAL.Implementation.Content.DataContext.Document;

namespace LANBEREL.Edo.DAL.Implementation.Repositories
{
    internal class ConnectionRepository : BaseLTSqlQObjRepository<IConnection, Connection, IConnectionBuilder, EdoDataContext, EdoConnectionQueryParam>,
        IConnectionRepository
    {
        private readonly IApplicationDataState _appState;

        public ConnectionRepository(Func<EdoDataContext, IRepositoryMapper<IConnection, Connection>> mapperGenerator, IApplicationDataState appState)
            : base(mapperGenerator)
        {
            _appState = appState;
        }

        public ConnectionRepository(Func<EdoDataContext, IRepositoryMapper<IConnection, Connection>> mapperGenerator, EdoDataContext context) : base(mapperGenerator, context)
        {
        }

        /// <summary>
        /// This only queues deletions, and nothing reaches the database until the unit of work
        /// submits. Identifiers are compared as strings.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IConnection entity)
        {
            var connectionIdentifier = entity.Identifier.ToString();

            if (entity.SyncInfo != null)
            {
                // Only the first sync info linked to this connection is removed, and only when the
                // entity carries sync info.
                var syncInfo = DataContext.SyncInfos.FirstOrDefault(s => s.Connections.Any(c => c.Identifier == connectionIdentifier));
                if (syncInfo != null)
                {
                    DataContext.SyncInfos.DeleteOnSubmit(syncInfo);
                }
            }

            // ToList loads the documents now, so their stores and signatures are collected from
            // the same set that is being deleted.
            var documents = DataContext.Documents.Where(d => d.Connection.Identifier == connectionIdentifier).ToList();

            DataContext.Stores.DeleteAllOnSubmit(documents.Where(d => d.Store != null).Select(d => d.Store).ToList());
            DataContext.Documents.DeleteAllOnSubmit(documents);

            var signatures = documents.SelectMany(d => d.Signatures).ToList();

            DataContext.Signatures.DeleteAllOnSubmit(signatures);
            DataContext.Stores.DeleteAllOnSubmit(signatures.Where(d => d.Store != null).Select(d => d.Store).ToList());

            var messages = DataContext.Messages.Where(m => m.Connection != null && m.Connection.Identifier == connectionIdentifier).ToList();
            // RelatedMessages is copied with ToList first, because adding to a list while
            // enumerating it throws. Only one level of related messages is included.
            messages.AddRange(messages.SelectMany(m => m.RelatedMessages).ToList());

            DataContext.Messages.DeleteAllOnSubmit(messages);
            // The stores are selected after AddRange, so the MIME and ZIP stores of related
            // messages are deleted too.
            DataContext.Stores.DeleteAllOnSubmit(messages.Where(d => d.MimeStore != null).Select(d => d.MimeStore).ToList());
            DataContext.Stores.DeleteAllOnSubmit(messages.Where(d => d.ZipStore != null).Select(d => d.ZipStore).ToList());
        }

        protected override IConnectionBuilder GetBuilder(IConnection entity)
        {
            return new ConnectionBuilder(entity);
        }

        protected override IConnection GetNewBusinessEntity()
        {
            return new ConnectionEntity();
        }

        protected override Connection Find(IConnection bEntity)
        {
            // Matches on the string form of Identifier and returns null when no row has that key.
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
