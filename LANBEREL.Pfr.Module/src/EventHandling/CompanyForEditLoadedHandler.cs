/*
 * Responds to a company being loaded for editing by showing the matching PFR editor in
 * "inf:CompanyEditPfrRegion" and passing the event to that editor's view model. It deactivates the
 * region first, then picks the view from the company's representative mode and its
 * self-registration flag. Navigation and the view-model lookup run on the UI thread, and Setup
 * runs on the calling thread afterwards. For As3PfrDop an editor opens only if
 * HasConenctionForCompany finds at least one PFR connection in a read-only scope.
 */
namespace LANBEREL.Pfr.Module.EventHandling
{
    using System;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Pfr.DAL;
    using LANBEREL.Pfr.Module.Views;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.Prism;
    using LANBEREL.Utility.Prism;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Utility.WPF;
	using LANBEREL.Pfr.Module.Constants;
    using ViewNames = Constants.ViewNames;

	/// <summary>
	/// Обработчик загрузки компаний
	/// </summary>
    public class CompanyForEditLoadedHandler : IPracticesEventHandler<CompanyForEditLoadedEvent>
    {
		#region Поля

		/// <summary>
		/// Менеджер регионов
		/// </summary>
    	protected IRegionManager _regionManager;

		/// <summary>
		/// Контейнер CAB
		/// </summary>
		protected IUnityContainer _container;

    	private IPfrDalFacade _dalFacade;

    	private IPfrUoWService _uowService;

    	private readonly IDispatcherService _dispatcherService;

		#endregion

		public CompanyForEditLoadedHandler(IRegionManager regionManager, IUnityContainer container, IPfrDalFacade dalFacade,
                                           IPfrUoWService uowService, IDispatcherService dispatcherService)
		{
			_regionManager = regionManager;
			_container = container;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_dispatcherService = dispatcherService;
		}

		/// <summary>
		/// Обработка загрузки компании для ее редактирования
		/// </summary>
		public void Handle(CompanyForEditLoadedEvent handledEvent)
		{
			// A null company ends handling before the region is touched.
			if (handledEvent.Company.IsNull())
			{
				return;
			}
			// Runs for every non-null company, including modes that navigate to nothing below.
			_dispatcherService.ExecuteInUIThread(() => _regionManager.DeactivateRegion("inf:CompanyEditPfrRegion"));
			// Forces a full, blocking garbage collection on the calling thread before the next
			// view is created.
			GC.Collect();
			// As3PfrDop and ThreePartyScheme choose the self-registration view when
			// IsSelfRegistrationCompany is set and the edit view otherwise. FromAsDopPfr always
			// uses the represented-company view, and any other mode shows nothing.
			switch (handledEvent.Company.RepresentativeMode)
			{
				case RepresentativeModeEnum.As3PfrDop:
					// Only As3PfrDop requires a stored PFR connection; without one no editor is
					// opened.
					if (HasConenctionForCompany(handledEvent.Company))
				    {
				        if (handledEvent.IsSelfRegistrationCompany)
				        {
				            // viewModel is assigned inside the UI-thread delegate and read after
				            // it, so Setup needs that delegate to have finished when
				            // ExecuteInUIThread returns; otherwise viewModel is still null.
				            IPfrCompanySelfRegistrationViewModel viewModel = null;
                            // The lookup runs right after navigation on the same thread, so it
                            // reads the view model of the view just requested.
                            _dispatcherService.ExecuteInUIThread(
                                () =>
                                    {
                                        _regionManager.RequestNavigate("inf:CompanyEditPfrRegion",
                                                                      ViewNames.PfrCompanySelfRegistrationView);
                                        viewModel =
                                            _regionManager.GetViewModel<IPfrCompanySelfRegistrationViewModel>(
                                                "inf:CompanyEditPfrRegion");                                       
                                                    });
                            // Setup receives the whole event so the view model can read the
                            // company and its flags.
                            viewModel.Setup(handledEvent);
                        }
					    else
					    {
                            IPfrCompanyEditViewModel viewModel = null;
                            _dispatcherService.ExecuteInUIThread(
                                () =>
                                    {
                                        _regionManager.RequestNavigate("inf:CompanyEditPfrRegion",
                                                                       ViewNames.PfrCompanyEditView);
                                        viewModel =
                                            _regionManager.GetViewModel<IPfrCompanyEditViewModel>(
                                                "inf:CompanyEditPfrRegion");
                                    });
                            viewModel.Setup(handledEvent);                    
                        }
					}
					break;
				// ThreePartyScheme opens the same two views as As3PfrDop but without checking for
				// connections.
				case RepresentativeModeEnum.ThreePartyScheme:
				    if (handledEvent.IsSelfRegistrationCompany)
				    {
                        IPfrCompanySelfRegistrationViewModel viewModel = null;
                        _dispatcherService.ExecuteInUIThread(
                                () =>
                                {
                                    _regionManager.RequestNavigate("inf:CompanyEditPfrRegion",
                                                                  ViewNames.PfrCompanySelfRegistrationView);
                                    viewModel =
                                        _regionManager.GetViewModel<IPfrCompanySelfRegistrationViewModel>(
                                            "inf:CompanyEditPfrRegion");
                                });
                        viewModel.Setup(handledEvent);
				    }
				    else
				    {
                        IPfrCompanyEditViewModel viewModel = null;
                        _dispatcherService.ExecuteInUIThread(
                                () =>
                                {
                                    _regionManager.RequestNavigate("inf:CompanyEditPfrRegion",
                                                                   ViewNames.PfrCompanyEditView);
                                    viewModel =
                                        _regionManager.GetViewModel<IPfrCompanyEditViewModel>(
                                            "inf:CompanyEditPfrRegion");
                                });
                        viewModel.Setup(handledEvent);                    
                    }
				    break;
				// FromAsDopPfr ignores both IsSelfRegistrationCompany and the connection check.
				case RepresentativeModeEnum.FromAsDopPfr:
				    {
                        IPfrRepresentedCompanyViewModel viewModel = null;
                        _dispatcherService.ExecuteInUIThread(
                                () =>
                                    {
                                        _regionManager.RequestNavigate("inf:CompanyEditPfrRegion",
                                                                 ViewNames.PfrRepresentedCompanyView);
                                        viewModel =
                                            _regionManager.GetViewModel<IPfrRepresentedCompanyViewModel>(
                                                "inf:CompanyEditPfrRegion");
                                    });
                        viewModel.Setup(handledEvent);
				        break;
				    }
			}
		}

		/// <summary>
		/// Counts the company's PFR connections in a read-only scope; a count of 2 gives true and 0
		/// gives false.
		/// </summary>
		private bool HasConenctionForCompany(ICompany company)
		{
		    using (_uowService.GetReadonlyScope())
		    {
		        var query = new PfrConnectionQueryParam
		            {
		                CompanyIdentifier = company.Identifier
		            };
		        return _dalFacade.Repositories.ConnectionRepository.QueryCount(query) > 0;
		    }
		}
	}
}
