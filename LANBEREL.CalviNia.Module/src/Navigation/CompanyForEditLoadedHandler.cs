/*
 * Shows this module's company edit view when a company is loaded for editing. An event is ignored
 * when it has no company, is for a self-registration company, or has representative mode None.
 * Otherwise the edit region is deactivated and the edit view is navigated to, both on the UI
 * thread through the dispatcher service. The view model found in that region is then set up with
 * the event on the calling thread.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.WPF;
using LANBEREL.CalviNia.Module.Constants;
using LANBEREL.CalviNia.Module.Views;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Enums;
using System;

namespace LANBEREL.CalviNia.Module.Navigation
{
    public class CompanyForEditLoadedHandler : IPracticesEventHandler<CompanyForEditLoadedEvent>
    {
        #region Constructors

        public CompanyForEditLoadedHandler(
            IRegionManager regionManager,
            IDispatcherService dispatcherService)
        {
            _regionManager = regionManager;
            _dispatcherService = dispatcherService;
        }

        #endregion

        #region Properties and fields

        private readonly IDispatcherService _dispatcherService;

        protected IRegionManager _regionManager;

        #endregion

        #region Implementation of IPracticesEventHandler<CompanyForEditLoadedEvent>

        public void Handle(CompanyForEditLoadedEvent handledEvent)
        {
            if (handledEvent.Company.IsNull() ||
                handledEvent.IsSelfRegistrationCompany ||
                handledEvent.Company.RepresentativeMode == RepresentativeModeEnum.None) return;

            // Deactivation is queued before the navigation call, so the region is cleared before
            // the new view is requested.
            _dispatcherService.ExecuteInUIThread(() => _regionManager.DeactivateRegion("inf:CompanyEditCalviNiaRegion"));
            GC.Collect();
            ICalviNiaCompanyEditViewModel viewModel = null; 
            _dispatcherService.ExecuteInUIThread(() =>
                 {
                     _regionManager.RequestNavigate("inf:CompanyEditCalviNiaRegion", ViewNames.CalviNiaCompanyEditView);
                     // viewModel is assigned inside the UI-thread call, and Setup below depends on
                     // that call having completed.
                     viewModel = _regionManager.GetViewModel<ICalviNiaCompanyEditViewModel>("inf:CompanyEditCalviNiaRegion");
                 });

            viewModel.Setup(handledEvent);
        }

        #endregion
    }
}
