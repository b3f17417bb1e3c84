using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Extensions;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.DAL.Queryable.Params;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Queryable;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Queryable.Direction;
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

        private readonly IApplicationDataState _appState;

        public ConnectionRepository(Func<FsgsDataContext, IRepositoryMapper<IConnection, Connection>> mapperGenerator, IApplicationDataState appState)
            : base(mapperGenerator)
        {
            this._appState = appState;
        }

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
            // Company identifiers are compared as strings in the query, so the Guids are converted
            // first.
            var companiesIdentifiersSource = companiesIdentifiers.Select(i => i.ToString()).ToArray();
            IList<Guid> companiesIdentifiersWithConnections = new List<Guid>();
            int skipStep = 0;
            // Batches of 2000 keep the IN list that Contains produces below SQL Server's limit of
            // 2100 parameters per request.
            const int takeStep = 2000;         
            // The loop always runs at least once, so an empty input still sends one query.
            do
            {
                var companies = companiesIdentifiersSource.Skip(skipStep).Take(takeStep);
                // A company with several connections is added once per connection, and the result
                // is not deduplicated.
                companiesIdentifiersWithConnections.AddRange(DataContext.Connections
                    .Where(c => companies.Contains(c.Company.Identifier)).Select(c => c.Company.Identifier).ToArray().Select(c => new Guid(c)));
                // The step advances by the real batch size, and the loop stops once every
                // identifier has been sent.
                skipStep += companies.Count();
            } while (skipStep < companiesIdentifiers.Count());

            return companiesIdentifiersWithConnections;
        }

        /// <summary>
        /// The deletions below are only queued in the same DataContext and take effect on the next
        /// submit.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IConnection entity)
        {
            string connectionIdentifier = entity.Identifier.ToString();
            //Удаление зависимостей

            //Удаление настроек синхронизации подключения
            if (entity.SyncInfo != null)
            {
                // The sync settings are found in the database by connection identifier, and only
                // when the entity itself reports having them.
                var syncInfo = this.DataContext.SyncInfos.FirstOrDefault(s => s.Connections.Any(c => c.Identifier == connectionIdentifier));
                if (syncInfo != null)
                    this.DataContext.SyncInfos.DeleteOnSubmit(syncInfo);
            }

            //Удаляем документы, их склад
            var documentsToDelete = this.DataContext.Documents
                .Where(d => d.Store != null && d.Store.Connection != null && d.Store.Connection.Identifier == connectionIdentifier 
                    && d.Transaction == null)
                .ToList();

            // Only documents with no transaction are removed. Documents that have a transaction
            // keep their stores.
            DataContext.Documents.DeleteAllOnSubmit(documentsToDelete);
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

        protected override Connection Find(IConnection bEntity)
        {
            string identifier = bEntity.Identifier.ToString();
            // The stored identifier is a string, so the Guid is compared in its string form.
            return Table.FirstOrDefault(e => e.Identifier == identifier);
        }

        #endregion
    }
}
