using System;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Adds the tax connection parameters view to the company import; the view is made on the UI
    /// thread.
    /// </summary>
    internal class CompanyParamsImportEventHandler : IPracticesEventHandler<CompanyParamsImportEventArg>
    {
        private readonly Func<TaxCompanyImportParamsView> _getViewFunc;
        private readonly IDispatcherService _dispatcherService;

        public CompanyParamsImportEventHandler(Func<TaxCompanyImportParamsView> getViewFunc, IDispatcherService dispatcherService)
        {
            _getViewFunc = getViewFunc;
            _dispatcherService = dispatcherService;
        }

        public void Handle(CompanyParamsImportEventArg parameter)
        {
            _dispatcherService.ExecuteInUIThread(() => parameter.AddParamsView(_getViewFunc()));
        }
    }
}
