/*
 * Picks and prepares the tax edit view for a company that has just been loaded for editing. Events
 * without a company are ignored. Otherwise the tax edit region is deactivated, then navigated to
 * one of three views: self-registration, standard edit or represented-company edit. The chosen
 * view's model is read back from the region and its Setup receives the same event. Navigation and
 * the view-model lookup go through the dispatcher's UI-thread call, while Setup runs on the
 * handler's own thread afterwards.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Navigation
{
    public class CompanyForEditLoadedHandler : IPracticesEventHandler<CompanyForEditLoadedEvent>
    {
        protected IRegionManager _regionManager;
        protected IUnityContainer _container;
        private readonly IDispatcherService _dispatcherService;

        public CompanyForEditLoadedHandler(IRegionManager regionManager, IUnityContainer container,
            IDispatcherService dispatcherService)
        {
            _regionManager = regionManager;
            _container = container;
            _dispatcherService = dispatcherService;
        }

        /// <summary>
        /// The checks run in a fixed order, so each event leads to exactly one navigation and one
        /// Setup call.
        /// </summary>
        public void Handle(CompanyForEditLoadedEvent handledEvent)
        {
            // A null company returns before anything is deactivated or navigated, so the current
            // region content stays as it is.
            if (handledEvent.Company.IsNull())
                return;

            // The region is deactivated before any navigation so that the new view replaces
            // whatever was shown for the previous company.
            _dispatcherService.ExecuteInUIThread(() => _regionManager.DeactivateRegion("inf:CompanyEditTaxRegion"));
            GC.Collect();
            // Self-registration is tested before the representative mode, so a self-registration
            // company always gets the self-registration view whatever its RepresentativeMode.
            if (handledEvent.IsSelfRegistrationCompany)
            {
                ITaxCompanySelfRegistrationViewModel viewModel = null;
                // The local view model is assigned inside the dispatched delegate and used just
                // after it, so Setup depends on that delegate having finished when
                // ExecuteInUIThread returns.
                _dispatcherService.ExecuteInUIThread(() =>
                {
                    _regionManager.RequestNavigate("inf:CompanyEditTaxRegion", ViewNames.TaxCompanySelfRegistrationView);
                    viewModel = _regionManager.GetViewModel<ITaxCompanySelfRegistrationViewModel>("inf:CompanyEditTaxRegion");
                });
                viewModel.Setup(handledEvent);
                return;
            }
            // Every mode except Represented takes the standard edit view, not just a single
            // matching value.
            if (handledEvent.Company.RepresentativeMode != RepresentativeModeEnum.Represented)
            {
                ITaxCompanyEditViewModel viewModel = null;

                _dispatcherService.ExecuteInUIThread(() =>
                {
                    _regionManager.RequestNavigate("inf:CompanyEditTaxRegion", ViewNames.TaxCompanyEditView);
                    viewModel = _regionManager.GetViewModel<ITaxCompanyEditViewModel>("inf:CompanyEditTaxRegion");
                });
                viewModel.Setup(handledEvent);
                return;
            }
            // Only companies in Represented mode reach this branch.
            ITaxRepresentedCompanyEditViewModel representedViewModel = null;
            _dispatcherService.ExecuteInUIThread(() =>
            {
                _regionManager.RequestNavigate("inf:CompanyEditTaxRegion", ViewNames.TaxRepresentedCompanyEditView);
                representedViewModel = _regionManager.GetViewModel<ITaxRepresentedCompanyEditViewModel>("inf:CompanyEditTaxRegion");
            });
            representedViewModel.Setup(handledEvent);
        }
    }
}
