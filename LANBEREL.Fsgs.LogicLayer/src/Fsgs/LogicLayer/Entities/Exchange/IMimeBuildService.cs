/*
 * Builds MIME content for a document exchange; the second overload additionally takes an
 * IProgressReport.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    public interface IMimeBuildService
    {
        void BuildMimeFor(IDocumentExchange exchange);

        void BuildMimeFor(IDocumentExchange exchange, IProgressReport progress);
    }
}
