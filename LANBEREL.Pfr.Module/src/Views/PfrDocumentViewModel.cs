/*
 * Reuses the form document editor base unchanged and adds three members required by its interface,
 * each returning a fixed value.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.Module.Factories;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Editor of a PFR report form.
    /// </summary>
    public class PfrDocumentViewModel : PfrFormDocumentViewModel, IPfrDocumentViewModel
    {
        public PfrDocumentViewModel(IEventAggregator eventAggregator, IPfrFormRendererFactory rendererFactory,
            IPfrDocSaveStrategyFactory saveStrategyFactory, IPfrUoWService uowService, IPfrDalFacade dalFacade, ILoggerFacade logger)
            : base(eventAggregator, rendererFactory, saveStrategyFactory, uowService, dalFacade, logger)
        {
        }

        /// <summary>
        /// The external command is always hidden and has neither header nor info text.
        /// </summary>
        public bool ExternalCommandVisible { get { return false; } }

        public string CommandHeader { get { return null; } }

        public string CommandInfo { get { return null; } }
    }
}
