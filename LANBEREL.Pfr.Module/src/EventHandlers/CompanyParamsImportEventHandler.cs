/*
 * Answers a request for company-list import parameters by supplying the PFR import-parameters
 * view. The view is created through the injected factory and handed to the event argument on the
 * UI thread, because WPF controls are tied to the thread that creates them.
 */
namespace LANBEREL.Pfr.Module.EventHandlers
{
    using System;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Pfr.Module.Views;
    using LANBEREL.Utility.Prism;
	using LANBEREL.Utility.WPF;

	/// <summary>
	/// Обработчик события запроса параметров импорта списков компаний
	/// </summary>
	internal class CompanyParamsImportEventHandler : IPracticesEventHandler<CompanyParamsImportEventArg>
	{
		protected readonly IRegionManager _regionManager;
		protected readonly Func<PfrCompanyImportParamsView> _getViewFunc;
		protected readonly IDispatcherService _dispatcherService;

		public CompanyParamsImportEventHandler(IRegionManager regionManager, Func<PfrCompanyImportParamsView> getViewFunc, IDispatcherService dispatcherService)
		{
			_regionManager = regionManager;
			_getViewFunc = getViewFunc;
			_dispatcherService = dispatcherService;
		}

		public void Handle(CompanyParamsImportEventArg parameter)
		{
			// Each call creates a new view from the factory.
			_dispatcherService.ExecuteInUIThread(() =>
			{
				var view = _getViewFunc();
                parameter.AddParamsView(view);
			});
		}
	}
}
