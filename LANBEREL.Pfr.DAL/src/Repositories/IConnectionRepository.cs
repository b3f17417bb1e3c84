using System;
using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Repositories
{
    /// <summary>
    /// Репозиторий соеднинений
    /// </summary>
    public interface IConnectionRepository
        : IQueryObjectRepository<IConnection, IConnectionBuilder, PfrConnectionQueryParam>
    {
        /// <summary>
        /// Проверка соединения на уникальность
        /// </summary>
        /// <param name="connection">Соединение, которое проверяется на уникальность</param>
        /// <returns></returns>
        bool IsUniqueConnection(IConnection connection);

        /// <summary>
        /// Получить список соединений с атомарной информацией о соединениях
        /// </summary>
        IEnumerable<PfrConnectionInfo> GetConnectionsInfos(PfrConnectionQueryParam query);

        /// <summary>
        /// Выбрать из списка компаний те, у которых есть хотя бы одно соединение
        /// </summary>
        IEnumerable<Guid> FilterCompaniesByExistConnections(IEnumerable<Guid> companiesIdentifiers);
    }
}
