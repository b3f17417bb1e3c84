/*
 * When a company is loaded for editing, this shows the module's company-edit view in the shared
 * edit region and passes the event to that view's model. Nothing is shown for a null company or a
 * self-registration company. A represented company is skipped unless it has at least one
 * connection stored in this module. The connection check runs inside a read-only unit-of-work
 * scope, while navigation and the view model lookup run through the dispatcher on the UI thread.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.Module.Views;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.Module.EventHandling
{
    /// <summary>
    /// Загрузка нужного представления для редактирования компании, если это компания подключена к ФСРАР
    /// </summary>
    public class CompanyForEditLoadedHandler : IPracticesEventHandler<CompanyForEditLoadedEvent>
    {
        protected IRegionManager _regionManager;
        IFsrarDalFacade _dalFacade;
        IFsrarUoWService _uowService;
        private readonly IDispatcherService _dispatcherService;

        public CompanyForEditLoadedHandler(IRegionManager regionManager,
            IFsrarDalFacade dalFacade,
            IFsrarUoWService uowService,
            IDispatcherService dispatcherService)
        {
            _regionManager = regionManager;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _dispatcherService = dispatcherService;
        }

        public void Handle(CompanyForEditLoadedEvent handledEvent)
        {
            if (handledEvent.Company.IsNull() || handledEvent.IsSelfRegistrationCompany)
                return;

            //Не имеет смысла пытаться добавить в связанную компанию связанного контрагента, если она не имеет подключения в модуле
            if (handledEvent.Company.RepresentativeMode == RepresentativeModeEnum.Represented)
                if (!HasConenctionForCompany(handledEvent.Company))
                    return;

            // Declared outside the lambda so the view model found on the UI thread is still
            // available to the Setup call that follows it.
            IFsrarCompanyEditViewModel vm = null;
            _dispatcherService.ExecuteInUIThread(() =>
            {
                // The view model is looked up only after navigation, so it belongs to the view
                // just placed in the region.
                _regionManager.RequestNavigate("inf:CompanyEditFsrarRegion", "LANBEREL.Fsrar.Module.Views.FsrarCompanyEditView");
                vm = _regionManager.GetViewModel<IFsrarCompanyEditViewModel>("inf:CompanyEditFsrarRegion");
            });
            // Setup receives the whole event, not just the company, and runs on the thread that
            // raised the event.
            vm.Setup(handledEvent);
        }

        bool HasConenctionForCompany(Infrastructure.DAL.Entities.ICompany company)
        {
            // Reading only, so a read-only scope is enough for the count query.
            using (_uowService.GetReadonlyScope())
            {
                var param = new FsrarConnectionQueryParam()
                {
                    CompanyIdentifier = company.Identifier
                };
                // Counts the connections instead of loading them; any count above zero means the
                // company is connected.
                return _dalFacade.Repositories.ConnectionRepository.QueryCount(param) > 0;
            }
        }
    }
}
