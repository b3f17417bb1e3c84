namespace LANBEREL.Tax.Module.Views
{
    using System.Collections.Generic;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Utility.Extensions;

    internal sealed partial class TaxDocumentsListViewModel
    {
        /// <summary>
        /// A row of the list for one document: its description and status come from the document
        /// info, the region name from the first two digits of the tax code.
        /// </summary>
        private IExchangeAdapter MapToAdapter(IDocument document)
        {
            var info = _documentInfoFactory.GetInfoAbout(document);
            var formInfo = _schemasFacade.GetFormInfo(document.Knd, document.Version);
            var hasFormResource = formInfo.IsNotNull() && formInfo.FormResource.IsNotNull();

            var documentAdapter = new DocumentAdapter(document, info.Description, info.Status, _docStatusService,
                _periodsSet.AllPeriods, hasFormResource, _connection);

            return new ExchangeAdapter(_regionsRep.GetRegionName, new List<IDocumentAdapter> { documentAdapter });
        }
    }
}
