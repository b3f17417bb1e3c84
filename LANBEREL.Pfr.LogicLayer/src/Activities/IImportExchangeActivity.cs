/*
 * Extends IDocumentImportActivity with one read-only member, an IDocumentExchange named
 * DocumentExchange.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public interface IImportExchangeActivity : IDocumentImportActivity
    {
        IDocumentExchange DocumentExchange { get; }
    }
}
