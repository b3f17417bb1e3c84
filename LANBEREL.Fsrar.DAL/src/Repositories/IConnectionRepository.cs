/*
 * Connection repository built on the generic query-object repository, using the connection builder
 * and connection query parameters. It adds one method that takes and returns company identifiers.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Fsrar.DAL.Builders;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL.Repositories
{
    public interface IConnectionRepository : IQueryObjectRepository<IConnection, IConnectionBuilder, FsrarConnectionQueryParam>
    {
        IEnumerable<Guid> FilterCompaniesByExistConnections(IEnumerable<Guid> companiesIdentifiers);
    }
}
