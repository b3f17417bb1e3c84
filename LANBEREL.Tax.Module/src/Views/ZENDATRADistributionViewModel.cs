/*
 * View model for the distribution screen. It adds no behaviour of its own: opening, printing and
 * saving all come from TaxGroupDistributionViewModel. It also implements
 * IFNSDistributionViewModel, the type ZENDATRADistributionView takes in its constructor, so an
 * instance of this class can be handed to that view. The constructor only passes its services on
 * to the base.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Services;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Distribution sent by the tax authority: it is opened, printed and saved as a group
    /// distribution.
    /// </summary>
    public class ZENDATRADistributionViewModel : TaxGroupDistributionViewModel, IFNSDistributionViewModel
    {
        /// <summary>
        /// Every dependency goes to the base constructor unchanged and in the same order. A new
        /// base parameter therefore has to be added here too.
        /// </summary>
        public ZENDATRADistributionViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService,
            ITaxDalFacade dalFacade, IRegionManager regionManager, IHostContentFactory hostFactory,
            IErrorsHandlerService errorsDocumentHandlerService,
            ITaxPrintFacade printFacade,
            IAttachmentsDialogFactory attachmentsDialogFactory,
            ITransportLayerFacade transportFacade,
            IDocumentInfoFactory infoFactory,
            IDocumentStatusService documentStatusService,
            IWindowsIdentifyService windowsIdentifyService)
            : base(eventAggregator, uowService, dalFacade, regionManager, hostFactory, errorsDocumentHandlerService,
                printFacade, attachmentsDialogFactory, transportFacade, infoFactory, documentStatusService,
                windowsIdentifyService)
        {
        }
    }
}
