/*
 * Repository over the Connection table of the PFR data context. It matches rows by their
 * string-stored Guid identifier and removes a linked sync record when a connection is deleted. It
 * also projects query results into connection infos, looks up other connections that share an
 * email or registration number, and finds which companies have connections, querying the companies
 * in batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Utility.Extensions.DictionaryExtensions;

namespace LANBEREL.Pfr.DAL.Implementation.Repositories
{
    /// <summary>
    /// Репозиторий для работы с таблицей Connection.
    /// </summary>
    internal partial class ConnectionRepository
        : BaseLTSqlQObjRepository
        <IConnection, Content.DataContext.Connection, IConnectionBuilder, PfrDataContext, PfrConnectionQueryParam>,
        IConnectionRepository
    {
        /// <summary>
        /// Set only by the constructor that takes it.
        /// </summary>
        private readonly IApplicationDataState _appState;

        #region .ctor

        public ConnectionRepository(
            Func<PfrDataContext, IRepositoryMapper
                <IConnection, Content.DataContext.Connection>> mapperGenerator,
            IApplicationDataState appState)
            : base(mapperGenerator)
        {
            _appState = appState;
        }

        public ConnectionRepository(
            Func<PfrDataContext, IRepositoryMapper
                <IConnection, Content.DataContext.Connection>> mapperGenerator, PfrDataContext context)
            : base(mapperGenerator, context) { }

        #endregion

        protected override void AdditionalActionsWhenDeleting(IConnection entity)
        {
            // The entity's Guid is compared in its stored string form.
            string connectionIdentifier = entity.Identifier.ToString();

            if (entity.SyncInfo != null)
            {
                // The first sync record linked to a connection with this identifier is queued for
                // deletion. It is removed only when the context's changes are submitted, and only
                // if the entity carries sync info.
                var syncInfo =
                    DataContext.SyncInfos.FirstOrDefault(
                        s => s.Connections.Any(c => c.Identifier == connectionIdentifier));
                if (syncInfo != null)
                {
                    DataContext.SyncInfos.DeleteOnSubmit(syncInfo);
                }
            }
        }

        /// <summary>
        /// Метод возвращает содержащий данные сущности построитель.
        /// </summary>
        /// <param name="entity">Сущность.</param>
        /// <returns>Построитель.</returns>
        protected override IConnectionBuilder GetBuilder(IConnection entity)
        {
            return new ConnectionBuilder(entity);
        }

        /// <summary>
        /// Возвращает новый экземпляр бизнес-сущности.
        /// </summary>
        /// <returns>Новый экземпляр бизнес-сущности.</returns>
        protected override IConnection GetNewBusinessEntity()
        {
            return new ConnectionEntity();
        }

        /// <summary>
        /// Возвращает данные из БД.
        /// </summary>
        /// <param name="bEntity">Сущность, для которой выполняется поиск данных в таблице БД.</param>
        /// <returns>Данные записи из БД.</returns>
        protected override Content.DataContext.Connection Find(IConnection bEntity)
        {
            // The Guid is compared as a string; the first match, or null, is returned.
            var identifier = bEntity.Identifier.ToString();
            return this.Table.FirstOrDefault(e => e.Identifier == identifier);
        }

        /// <summary>
        /// Проверяет, является ли подключение уникальным.
        /// </summary>
        /// <param name="connection">Подключение.</param>
        /// <returns>Является ли подключение уникальным.</returns>
        public bool IsUniqueConnection(IConnection connection)
        {
            var email = connection.Email;
            var identifire = connection.Identifier.ToString();
            var regNumber = connection.RegistrationNumber;
            // Gets the other connections that share the email or the registration number, leaving
            // out the connection itself by its identifier.
            var connections = this.Table.Where(e => (e.Email == email || e.RegNumber == regNumber) && e.Identifier != identifire).ToList();
            var uniqueEmail = connections.GroupBy(e => e.Email).All(e => e.Count() == 0);
            var uniqueRegNumber = connections.GroupBy(e => e.RegNumber).All(e => e.Count() == 0);

            return (uniqueEmail && uniqueRegNumber);
        }

        /// <summary>
        /// Получает информацию о подключении.
        /// </summary>
        /// <param name="query">Параметры выборки.</param>
        /// <returns>Информация о подключении.</returns>
        public IEnumerable<PfrConnectionInfo> GetConnectionsInfos(PfrConnectionQueryParam query)
        {
            // The query is lazy, so each enumeration runs it again. Identifier strings are parsed
            // into Guids as the rows are read.
            return from c in this.ExecuteQuery(this.DataContext, query)
                   select new PfrConnectionInfo
                   {
                       Identifier = new Guid(c.Identifier),
                       CompanyIdentifier = new Guid(c.Company.Identifier)
                   };
        }
        /// <summary>
        /// Получает список компаний, у которых есть активные подключения.
        /// </summary>
        /// <param name="companiesIdentifiers">Id компаний.</param>
        /// <returns>Список компаний, у которых есть активные подключения.</returns>
        public IEnumerable<Guid> FilterCompaniesByExistConnections(IEnumerable<Guid> companiesIdentifiers)
        {
            // The identifiers are turned into strings once so each batch can be compared with the
            // stored company identifiers.
            var companiesIdentifiersArr = companiesIdentifiers.Select(i => i.ToString()).ToArray();
            var filteredCompaniesIdentifiers = new List<Guid>();

            // Batches of 2000 limit the size of the list sent in each query. For example, 4500
            // identifiers give batches of 2000, 2000 and 500, which makes three queries.
            const int ManagerBatchSize = 2000;
            int currentSelectIndex = 0;

            do
            {
                var companiesToSelect = companiesIdentifiersArr.Skip(currentSelectIndex).Take(ManagerBatchSize);
                // One Guid is added for each matching connection, so a company with several
                // connections appears several times.
                filteredCompaniesIdentifiers.AddRange(DataContext.Connections
                                .Where(c => companiesToSelect.Contains(c.Company.Identifier))
                                 .Select(c => c.Company.Identifier).ToArray().Select(c => new Guid(c)));

                // The index moves on by the actual batch size. With empty input, one query runs
                // with an empty list, and the loop then ends because 0 < 0 is false.
                currentSelectIndex = currentSelectIndex + companiesToSelect.Count();
            } while (currentSelectIndex < companiesIdentifiers.Count());

            return filteredCompaniesIdentifiers;
        }
    }
}
