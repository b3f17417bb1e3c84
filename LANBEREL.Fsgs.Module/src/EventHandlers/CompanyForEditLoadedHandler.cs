/*
 * Reacts to a company being loaded for editing by choosing which fsgs view to show in the company
 * edit region. It first deactivates the region, then switches on the company's representative mode
 * and its self-registration flag to pick the self-registration view, the edit view or the
 * represented company view. Navigation and view model lookup run on the UI thread through the
 * dispatcher. Setup is then called from the handler's own thread on the view model captured in
 * that UI-thread call. Representative companies get a view only when the database holds at least
 * one connection for them.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Fsgs.Module.Views;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    using System;

    using LANBEREL.Repository.Enums;

    public class CompanyForEditLoadedHandler : IPracticesEventHandler<CompanyForEditLoadedEvent>
    {
        /// <summary>
        /// The region name uses the "inf:" prefix, not "fsgs:", so it does not come from
        /// FsgsRegionsNames.
        /// </summary>
        private const string CompanyEditFsgsRegion = "inf:CompanyEditFsgsRegion";

        protected IRegionManager _regionManager;
        protected IUnityContainer _container;
        private IFsgsDalFacade _dalFacade;
        private IFsgsUoWService _uowService;
        private readonly IDispatcherService _dispatcherService;

        public CompanyForEditLoadedHandler(IRegionManager regionManager, IUnityContainer container, IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IDispatcherService dispatcherService)
        {
            _regionManager = regionManager;
            _container = container;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _dispatcherService = dispatcherService;
        }

        /// <summary>
        /// A null company ends the handler before anything is deactivated, so the region keeps
        /// whatever view it was showing.
        /// </summary>
        public void Handle(CompanyForEditLoadedEvent handledEvent)
        {
            if (handledEvent.Company.IsNull())
                return;

            // Deactivating first means that when no case below navigates, because the mode is not
            // handled or a representative has no connection, the region is left with no active
            // view.
            _dispatcherService.ExecuteInUIThread(() => _regionManager.DeactivateRegion(CompanyEditFsgsRegion));
            GC.Collect();
            // Any mode other than the three handled here falls through the switch without
            // navigating anything.
            switch (handledEvent.Company.RepresentativeMode)
            {
                case RepresentativeModeEnum.Representative:
                    // The connection check runs only for representatives; represented companies
                    // are routed by the self-registration flag alone.
                    if (HasConenctionForCompany(handledEvent.Company))
                    {
                        if (handledEvent.IsSelfRegistrationCompany)
                        {
                            IFsgsCompanySelfRegistrationViewModel viewModel = null;
                            _dispatcherService.ExecuteInUIThread(() =>
                            {
                                _regionManager.RequestNavigate(CompanyEditFsgsRegion, ViewNames.FsgsCompanySelfRegistrationView);
                                viewModel = _regionManager.GetViewModel<IFsgsCompanySelfRegistrationViewModel>(CompanyEditFsgsRegion);
                            });
                            // Setup runs after the dispatch call returns, so it relies on the
                            // lambda having already assigned viewModel; if it had not, viewModel
                            // would still be null here.
                            viewModel.Setup(handledEvent);
                        }
                        else
                        {
                            IFsgsCompanyEditViewModel viewModel = null;
                            _dispatcherService.ExecuteInUIThread(() =>
                            {
                                _regionManager.RequestNavigate(CompanyEditFsgsRegion, ViewNames.FsgsCompanyEditView);
                                viewModel = _regionManager.GetViewModel<IFsgsCompanyEditViewModel>(CompanyEditFsgsRegion);
                            });
                            viewModel.Setup(handledEvent);
                        }
                    }
                    break;
                case RepresentativeModeEnum.Represented:
                    // This branch mirrors the representative branch without the connection check:
                    // a true flag picks the self-registration view and a false flag picks the edit
                    // view.
                    if (handledEvent.IsSelfRegistrationCompany)
                    {
                        IFsgsCompanySelfRegistrationViewModel viewModel = null;
                        _dispatcherService.ExecuteInUIThread(() =>
                         {
                             _regionManager.RequestNavigate(CompanyEditFsgsRegion, ViewNames.FsgsCompanySelfRegistrationView);
                             viewModel = _regionManager.GetViewModel<IFsgsCompanySelfRegistrationViewModel>(CompanyEditFsgsRegion);
                         });
                        viewModel.Setup(handledEvent);
                    }
                    else
                    {
                        IFsgsCompanyEditViewModel viewModel = null;
                        _dispatcherService.ExecuteInUIThread(() =>
                         {
                             _regionManager.RequestNavigate(CompanyEditFsgsRegion, ViewNames.FsgsCompanyEditView);
                             viewModel = _regionManager.GetViewModel<IFsgsCompanyEditViewModel>(CompanyEditFsgsRegion);
                         });
                        viewModel.Setup(handledEvent);
                    }
                    break;
                // A company in the three-party scheme always gets the represented company view,
                // whatever its self-registration flag says.
                case RepresentativeModeEnum.ThreePartyScheme:
                    {
                        IFsgsRepresentedCompanyViewModel viewModel = null;
                        _dispatcherService.ExecuteInUIThread(() =>
                         {
                             _regionManager.RequestNavigate(CompanyEditFsgsRegion, ViewNames.FsgsRepresentedCompanyView);
                             viewModel = _regionManager.GetViewModel<IFsgsRepresentedCompanyViewModel>(CompanyEditFsgsRegion);
                         });
                        viewModel.Setup(handledEvent);
                        break;
                    }
            }
        }

        /// <summary>
        /// Opens a read-only unit of work and counts the connections that match this company's
        /// identifier; a count of 1 or more returns true.
        /// </summary>
        private bool HasConenctionForCompany(LANBEREL.Infrastructure.DAL.Entities.ICompany company)
        {
            using (_uowService.GetReadonlyScope())
            {
                var param = new FsgsConnectionQueryParam { CompanyIdentifiers = new[] { company.Identifier } };
                return _dalFacade.Repositories.ConnectionRepository.QueryCount(param) > 0;
            }
        }
    }
}
