/*
 * Query-object repository for connections that adds one method, which maps a sequence of company
 * Guids to a sequence of Guids.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.UnitOfWork;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.DAL.Repositories
{
	public interface IConnectionRepository : 
        IQueryObjectRepository<IConnection, IConnectionBuilder, FsgsConnectionQueryParam>
	{
		IEnumerable <Guid> FilterCompaniesByExistConnections ( IEnumerable <Guid> companiesIdentifiers );
	}
}
