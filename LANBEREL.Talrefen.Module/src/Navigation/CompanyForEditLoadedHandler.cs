/*
 * Reacts to a company being loaded for editing by resetting the TALREFEN company edit region and
 * showing a fresh settings view. The new view's model is then set up from the event. Region work
 * is sent to the UI thread, while Setup runs on the calling thread.
 */
namespace LANBEREL.Talrefen.Module.Navigation
{
    using System;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Talrefen.Module.Constants;
    using LANBEREL.Talrefen.Module.Views;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.Prism;
    using LANBEREL.Utility.Prism;
    using LANBEREL.Utility.WPF;

    /// <summary>
    /// Opens the TALREFEN company settings editor when a company is loaded for editing.
    /// </summary>
    public class CompanyForEditLoadedHandler : IPracticesEventHandler<CompanyForEditLoadedEvent>
    {
        protected IRegionManager _regionManager;

        private readonly IDispatcherService _dispatcherService;

        public CompanyForEditLoadedHandler(IRegionManager regionManager, IDispatcherService dispatcherService)
        {
            _regionManager = regionManager;
            _dispatcherService = dispatcherService;
        }

        public void Handle(CompanyForEditLoadedEvent handledEvent)
        {
            // Self-registration and three-party-scheme companies get no TALREFEN settings view.
            if (handledEvent.Company.IsNull() || handledEvent.IsSelfRegistrationCompany || handledEvent.Company.RepresentativeMode == RepresentativeModeEnum.ThreePartyScheme)
            {
                return;
            }

            _dispatcherService.ExecuteInUIThread(() =>
            {
                // Deactivating first takes the previous company's view out of the region before
                // the new view is navigated to.
                _regionManager.DeactivateRegion("inf:CompanyEditTalrefenRegion");
            });

            GC.Collect();

            ITalrefenCompanyEditViewModel viewModel = null;

            _dispatcherService.ExecuteInUIThread(() =>
            {
                _regionManager.RequestNavigate("inf:CompanyEditTalrefenRegion", ViewNames.TalrefenCompanyEditView);

                // Reads the view model of the view that the navigation just made active in the
                // region.
                viewModel = _regionManager.GetViewModel<ITalrefenCompanyEditViewModel>("inf:CompanyEditTalrefenRegion");
            });
            // Depends on the dispatched action having finished, so ExecuteInUIThread must run
            // synchronously; otherwise viewModel is still null here.
            viewModel.Setup(handledEvent);
        }
    }
}
