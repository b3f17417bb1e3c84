/*
 * Updates a TDoc source document through a sync-capable TCon connection, with an optional top
 * document name.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IUpdateDemoTransactionService<TDoc, TCon> 
        where TDoc : IContentEntity 
        where TCon : IConnectionWithSync
    {
        void UpdateSourceDocument(TDoc document, TCon connection, string topDocumentName = null);
    }
}
