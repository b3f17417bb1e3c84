/*
 * Builds the view of not-processed messages in the same way ErrorListViewFactory builds the error
 * list. A view model from the injected delegate is configured with the module, navigation path,
 * company and connection identifiers. It is then wrapped in a NotProcessedMessagesView sized by
 * the application state's start height.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Module.Services
{
    internal class NotProcessedListViewFactory : INotProcessedListViewFactory
    {
        private readonly IApplicationState _appState;

        /// <summary>
        /// Yields INotProcessedMessagesViewModel instances and is invoked once per
        /// GetNotProcessedView call.
        /// </summary>
        private readonly System.Func<INotProcessedMessagesViewModel> _getErrorsViewModelFunc;

        public NotProcessedListViewFactory(IApplicationState appState,
                                     System.Func<INotProcessedMessagesViewModel> getErrorsViewModelFunc)
        {
            _getErrorsViewModelFunc = getErrorsViewModelFunc;
            _appState = appState;
        }

        #region INotProcessedListViewFactory members

        public object GetNotProcessedView(ICompany forCompany, IEnumerable<string> connectionsIdentifiers, ModuleType? module, string navigationPath)
        {
            var viewModel = this._getErrorsViewModelFunc();
            viewModel.Configure(module, navigationPath, forCompany, connectionsIdentifiers);

            return new NotProcessedMessagesView(viewModel, this._appState.WindowStartHeight);
        }

        #endregion
    }
}
