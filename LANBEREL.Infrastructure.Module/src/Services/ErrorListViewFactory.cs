/*
 * Builds the error-messages view for a company, its connection identifiers, an optional module and
 * a navigation path. It takes a view model from the injected delegate, configures it with those
 * values, and sizes the view from the application state's start height.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Module.Services
{
    internal class ErrorListViewFactory : IErrorListViewFactory
    {
        private readonly IApplicationState _appState;
       
        private readonly System.Func<IErrorMessagesViewModel> _getErrorsViewModelFunc;
       
        public ErrorListViewFactory(IApplicationState appState,
                                     System.Func<IErrorMessagesViewModel> getErrorsViewModelFunc)
        {
            _getErrorsViewModelFunc = getErrorsViewModelFunc;
            _appState = appState;
        }

        #region IErrorListViewFactory members

        public object GetErrorsView(ICompany forCompany, IEnumerable<string> connectionsIdentifiers, ModuleType? module, string navigationPath)
        {
            var viewModel = this._getErrorsViewModelFunc();
            // Configure runs before the view is constructed, so the view is handed a view model
            // that is already set up for this company, module and path.
            viewModel.Configure(module, navigationPath, forCompany, connectionsIdentifiers);

            return new ErrorMessagesView(viewModel, this._appState.WindowStartHeight);
        }

        #endregion
    }
}
