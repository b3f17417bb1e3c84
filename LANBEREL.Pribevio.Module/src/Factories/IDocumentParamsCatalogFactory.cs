/*
 * Builds parameter catalogs for forms from a delegate that yields current data bytes on demand,
 * plus a connection and one of three sources.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Utility.Collections;
using System;

namespace LANBEREL.Pribevio.Module.Factories
{
    public interface IDocumentParamsCatalogFactory
    {
        IParamsCatalog<object> CreateCatalog(Func<byte[]> actualData, IConnection connection, IParamsCatalog<object> catalog);
        /// <summary>
        /// This overload adds a document, a selected reporting period and an optional year.
        /// </summary>
        IParamsCatalog<object> CreateCatalog(Func<byte[]> actualData, IConnection connection, 
            IParamsCatalog<object> catalog, IDocument document, IPribevioReportingPeriod selectedPeriod, int? selectedYear);
        IParamsCatalog<object> CreateCatalog(Func<byte[]> actualData, IConnection connection, IDisabiltySheet disabiltySheet);
    }

}
