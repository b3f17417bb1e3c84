/*
 * Document repository on the query-object base, adding migrated-document creation, identifier
 * lookup, a session check and per-connection counts.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.UnitOfWork;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.DAL.Repositories
{
    public interface IDocumentRepository
        : IQueryObjectRepository<IDocument, IDocumentBuilder, FsgsDocumentQueryParam>
    {
	    IDocumentBuilder CreateNewExternalMigrated();
		IEnumerable <string> GetExistingIdentifiers ( IEnumerable <string> identifiers );
        /// <summary>
        /// Takes one document and returns a bool; IDocument.SessionIdentifier holds the session
        /// that created it.
        /// </summary>
        bool SessionIsChanged(IDocument document);

        IEnumerable<FsgsRouteCountInfo> GetCountByConnections(FsgsDocumentQueryParam query);

	}
}
