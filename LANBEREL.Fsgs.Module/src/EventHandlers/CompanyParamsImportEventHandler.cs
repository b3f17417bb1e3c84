/*
 * Answers a company parameters import request by creating an import parameters view from the
 * injected factory and adding that view to the event argument.
 */
using System;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.Prism;
using LANBEREL.Fsgs.Module.Views;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
	internal class CompanyParamsImportEventHandler : IPracticesEventHandler<CompanyParamsImportEventArg>
	{
		protected readonly Microsoft.Practices.Prism.Regions.IRegionManager _regionManager;

		protected readonly Func<FsgsCompanyImportParamsView> _getViewFunc;

		protected readonly IDispatcherService _dispatcherService;

		public CompanyParamsImportEventHandler(
			Microsoft.Practices.Prism.Regions.IRegionManager regionManager,
			Func<FsgsCompanyImportParamsView> getViewFunc, 
			IDispatcherService dispatcherService)
		{
			_regionManager = regionManager;
			_getViewFunc = getViewFunc;
			_dispatcherService = dispatcherService;
		}

		public void Handle(CompanyParamsImportEventArg parameter)
		{
			// Creating the view and adding it both run on the UI thread through the dispatcher,
			// since WPF views are bound to the thread that creates them and the event may be
			// raised elsewhere.
			_dispatcherService.ExecuteInUIThread(() =>
				{
					var view = _getViewFunc();
					parameter.AddParamsView(view);
				});
		}
	}
}
