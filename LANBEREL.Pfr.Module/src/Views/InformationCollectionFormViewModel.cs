/*
 * View model for an information collection form, such as SNILS assignment or identifier filling.
 * It adds no members of its own. It passes the event aggregator, the renderer and save-strategy
 * factories, the unit-of-work service, the DAL facade and the logger unchanged to
 * PfrFormDocumentViewModel.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.Module.Factories;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Editor of an information collection form (SNILS assignment, identifier filling).
    /// </summary>
    public class InformationCollectionFormViewModel : PfrFormDocumentViewModel, IInformationCollectionFormViewModel
    {
        public InformationCollectionFormViewModel(IEventAggregator eventAggregator, IPfrFormRendererFactory rendererFactory,
            IPfrDocSaveStrategyFactory saveStrategyFactory, IPfrUoWService uowService, IPfrDalFacade dalFacade, ILoggerFacade logger)
            : base(eventAggregator, rendererFactory, saveStrategyFactory, uowService, dalFacade, logger)
        {
        }
    }
}
