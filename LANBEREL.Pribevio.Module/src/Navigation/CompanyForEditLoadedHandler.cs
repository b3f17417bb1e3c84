/*
 * Routes a loaded company to the matching view in the "inf:CompanyEditPribevioRegion" region.
 * Handle first deactivates the region on the UI thread, then chooses a view from the company's
 * RepresentativeMode and the self-registration flag. It navigates and fetches the view model
 * inside a UI-thread call, and calls Setup with the event only after that call returns. In
 * Represented mode, the stored connection records decide whether any view is shown at all.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.WPF;
using System;
namespace LANBEREL.Pribevio.Module.Navigation
{
    public class CompanyForEditLoadedHandler : IPracticesEventHandler<CompanyForEditLoadedEvent>
    {
        protected IRegionManager _regionManager;
        protected IUnityContainer _container;
        private IEventAggregator _eventAggregator;
        private IPribevioDalFacade _dalFacade;
        private IPribevioUoWService _uowService;
        private readonly IDispatcherService _dispatcherService;
        public CompanyForEditLoadedHandler(IRegionManager regionManager, IUnityContainer container,
            IEventAggregator eventAggregator, IPribevioDalFacade dalFacade, IPribevioUoWService uowService,
            IDispatcherService dispatcherService)
        {
            _regionManager = regionManager;
            _container = container;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _dispatcherService = dispatcherService;
        }
        /// <summary>
        /// A null Company means the event is not for this handler, so nothing is deactivated or
        /// navigated.
        /// </summary>
        public void Handle(CompanyForEditLoadedEvent handledEvent)
        {
            //Если этот обработчик не отвечает за работу с организацией
            // то просто прервем выполнение обработчика.
            if (handledEvent.Company.IsNull()) return;
            // "Выставляем" предохранитель на регион, чтобы не дай бог пользователь не успел попасть к нам в регион, 
            // пока мы не инициализируем текущее состояние правой части.
            _dispatcherService.ExecuteInUIThread(() => _regionManager.DeactivateRegion("inf:CompanyEditPribevioRegion"));
            // Forces a blocking collection of all generations on the calling thread before the new
            // view is created.
            GC.Collect();
            switch (handledEvent.Company.RepresentativeMode)
            {
                // A represented company gets a view only when HasConenctionForCompany finds at
                // least one connection record for it.
                case RepresentativeModeEnum.Represented:

                    if (HasConenctionForCompany(handledEvent.Company))
                    {
                        if (handledEvent.IsSelfRegistrationCompany)
                        {
                            // Only the UI-thread lambda assigns this variable, so Setup below
                            // relies on ExecuteInUIThread having already run it; if it had not,
                            // viewModel would still be null.
                            IPribevioCompanySelfRegistrationViewModel viewModel = null;
                            _dispatcherService.ExecuteInUIThread(() =>
                            {
                                _regionManager.RequestNavigate("inf:CompanyEditPribevioRegion", ViewNames.PribevioCompanySelfRegistrationView);
                                viewModel = _regionManager.GetViewModel<IPribevioCompanySelfRegistrationViewModel>("inf:CompanyEditPribevioRegion");
                            });
                            // Setup runs on the calling thread, not inside the UI-thread call.
                            viewModel.Setup(handledEvent);
                        }
                        else
                        {
                            IPribevioCompanyEditViewModel viewModel = null;
                            _dispatcherService.ExecuteInUIThread(() =>
                            {
                                _regionManager.RequestNavigate("inf:CompanyEditPribevioRegion", ViewNames.PribevioCompanyEditView);
                                viewModel = _regionManager.GetViewModel<IPribevioCompanyEditViewModel>("inf:CompanyEditPribevioRegion");
                            });
                            viewModel.Setup(handledEvent);
                        }
                        // The return skips the break below, so the no-connection path is the only
                        // way out of this case that shows no view.
                        return;
                    }
                    // Reached when the company has zero connection records: no view is navigated
                    // to, Setup is never called, and the region stays as the deactivation above
                    // left it.
                    break;
                // A representative company gets its view without any connection check, choosing
                // between the same two views as the Represented case.
                case RepresentativeModeEnum.Representative:
                    {
                        if (handledEvent.IsSelfRegistrationCompany)
                        {
                            IPribevioCompanySelfRegistrationViewModel viewModel = null;
                            _dispatcherService.ExecuteInUIThread(() =>
                            {
                                _regionManager.RequestNavigate("inf:CompanyEditPribevioRegion", ViewNames.PribevioCompanySelfRegistrationView);
                                viewModel = _regionManager.GetViewModel<IPribevioCompanySelfRegistrationViewModel>("inf:CompanyEditPribevioRegion");
                            });
                            viewModel.Setup(handledEvent);
                        }
                        else
                        {
                            IPribevioCompanyEditViewModel viewModel = null;
                            _dispatcherService.ExecuteInUIThread(() =>
                            {
                                _regionManager.RequestNavigate("inf:CompanyEditPribevioRegion", ViewNames.PribevioCompanyEditView);
                                viewModel = _regionManager.GetViewModel<IPribevioCompanyEditViewModel>("inf:CompanyEditPribevioRegion");
                            });
                            viewModel.Setup(handledEvent);
                        }
                        return;
                    }
                // Companies with no representative mode always get the represented-company view,
                // whatever the self-registration flag says.
                case RepresentativeModeEnum.None:
                    {
                        IPribevioCompanyEditViewModel viewModel = null;
                        _dispatcherService.ExecuteInUIThread(() =>
                        {
                            _regionManager.RequestNavigate("inf:CompanyEditPribevioRegion", ViewNames.PribevioRepresentedCompanyView);
                            // The view model is fetched through
                            // IPribevioRepresentedCompanyViewModel but stored in the edit view
                            // model variable, so only members visible through
                            // IPribevioCompanyEditViewModel, such as Setup, are used here.
                            viewModel = _regionManager.GetViewModel<IPribevioRepresentedCompanyViewModel>("inf:CompanyEditPribevioRegion");
                        });
                        viewModel.Setup(handledEvent);
                        break;
                    }
            }
        }
        /// <summary>
        /// Counts connection records whose company identifier equals this company's, inside a
        /// read-only unit-of-work scope that the using block disposes even when the query throws.
        /// For example, a count of 0 gives false and a count of 2 gives true.
        /// </summary>
        private bool HasConenctionForCompany(ICompany company)
        {
            using (_uowService.GetReadonlyScope())
            {
                return _dalFacade.Repositories.ConnectionRepository.QueryCount(
                    new PribevioConnectionQueryParam { CompanyIdentifier = company.Identifier }) > 0;
            }

        }
    }
}
