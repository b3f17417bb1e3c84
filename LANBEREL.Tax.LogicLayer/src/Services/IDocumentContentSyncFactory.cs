/*
 * Picks a content sync strategy by form KND and an optional, nullable version.
 */
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public interface IDocumentContentSyncFactory
    {
        IDocumentContentSyncStrategy GetSyncStrategyFor(string knd, decimal? version);
    }
}
