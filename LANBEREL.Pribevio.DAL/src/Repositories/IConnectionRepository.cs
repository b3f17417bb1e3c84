using System;
using System.Collections.Generic;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Repositories
{
    /// <summary>
    /// Queried by PribevioConnectionQueryParam. New connections are built through IConnectionBuilder.
    /// </summary>
    public interface IConnectionRepository 
        : IQueryObjectRepository<IConnection, IConnectionBuilder, PribevioConnectionQueryParam>
    {
        /// <summary>
        /// Takes company identifiers and returns an enumerable of Guid. Which of the inputs come
        /// back is up to the implementation.
        /// </summary>
        IEnumerable<Guid> FilterCompaniesByExistConnections(IEnumerable<Guid> companiesIdentifiers);
    }
}
