/*
 * Answers a company-import request by adding a Pribevio import-parameters view to the event
 * argument. Handle builds the view through the injected factory on the UI thread, through the
 * dispatcher service, because WPF elements are tied to the thread that creates them.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pribevio.Module.EventHandlers
{
    /// <summary>
    /// Обработчик событий импорта списка организаций
    /// </summary>
    internal class CompanyParamsImportEventHandler : IPracticesEventHandler<CompanyParamsImportEventArg>
    {
        protected readonly IRegionManager _regionManager;

        /// <summary>
        /// Factory that yields a view when called; Handle calls it once per handled event.
        /// </summary>
        protected readonly Func<PribevioCompanyImportParamsView> _getViewFunc;

        protected readonly IDispatcherService _dispatcherService;

        public CompanyParamsImportEventHandler(IRegionManager regionManager,
            Func<PribevioCompanyImportParamsView> getViewFunc, IDispatcherService dispatcherService)
        {
            _regionManager = regionManager;
            _getViewFunc = getViewFunc;
            _dispatcherService = dispatcherService;
        }

        public void Handle(CompanyParamsImportEventArg parameter)
        {
            // Both creating the view and adding it run inside the dispatcher call, so the argument
            // receives the view from the UI thread.
            _dispatcherService.ExecuteInUIThread(() =>
            {
                var view = _getViewFunc();
                parameter.AddParamsView(view);
            });
        }
    }
}
