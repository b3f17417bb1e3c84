/*
 * Document repository built on the generic query-object repository. It adds SetViewed, which takes
 * a connection identifier as a string and an optional document state.
 */
using System;
using LANBEREL.Fsrar.DAL.Builders;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL.Repositories
{
    public interface IDocumentRepository : IQueryObjectRepository<IDocument, IDocumentBuilder, FsrarDocumentQueryParam>
    {
        void SetViewed(String connectionIdentifier, DocumentState? state);
    }
}
