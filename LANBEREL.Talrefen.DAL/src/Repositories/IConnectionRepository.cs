/*
 * Query-object repository for connections that uses IConnectionBuilder and
 * TalrefenConnectionQueryParam. It adds FilterCompaniesByExistConnections, which takes a sequence
 * of company identifiers and returns one.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Talrefen.DAL.Builders;
using LANBEREL.Talrefen.DAL.QueryObjects;

namespace LANBEREL.Talrefen.DAL.Repositories
{
    public interface IConnectionRepository : IQueryObjectRepository<IConnection, IConnectionBuilder, TalrefenConnectionQueryParam>
    {
        IEnumerable<Guid> FilterCompaniesByExistConnections(IEnumerable<Guid> companiesIdentifiers);
    }
}
