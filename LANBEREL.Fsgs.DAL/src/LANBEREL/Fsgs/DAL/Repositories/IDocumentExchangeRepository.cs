/*
 * Exchange repository on the query-object base, adding viewed marking, identifier lookup,
 * sync-state reset, post-send saving and per-connection counts.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.UnitOfWork;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.DAL.Repositories
{
	public interface IDocumentExchangeRepository :  
        IQueryObjectRepository<IDocumentExchange, IDocumentExchangeBuilder, FsgsExchangeQueryParam>
	{
        /// <summary>
        /// Takes a query parameter rather than an entity, so the viewed flag covers whatever
        /// exchanges that query selects.
        /// </summary>
        void SetViewed(FsgsExchangeQueryParam query);
	    IEnumerable <string> GetExistingExchangeIdentifiers ( IEnumerable <string> identifiers );

	    IDocumentExchangeBuilder CreateNewExternalMigrated();

	    void ResetExchangesSyncState(IConnection connection);

	    void SaveAfterSend(IDocumentExchange documentExchange, ITransaction transaction);

	    IEnumerable<FsgsRouteCountInfo> GetCountByConnections(FsgsExchangeQueryParam query);
	}
}
