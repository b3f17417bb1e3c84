/*
 * Builds, for a given connection, a catalog of parameters keyed by report title attributes.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Fsgs.Module.Factories
{
    public interface IDocumentParamsCatalogFactory
    {
        IParamsCatalog<ReportTitleAttributes> CreateCatalog(IConnection connection);
    }
}
