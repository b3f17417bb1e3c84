/*
 * Hosts a stack-based navigation through filling-order pages for one document. SetDocument asks
 * the subclass whether the document has a filling order and, if so, which view and view model to
 * show first, then pushes that pair as the root of the history. Every page view model gets
 * NavigateTo set to OrderNavigationHandler, so pages opened from a page push themselves and are
 * wired the same way. GoBack pops back toward the root, and Close clears the history and raises
 * CanCloseDialog. The class also implements the Prism region callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Repository.UI.OrderOfFilling
{
    /// <summary>
    /// T is the document type; subclasses decide through HasOrderFilling and GetOrderFillingView
    /// how a document maps to its first page.
    /// </summary>
    public abstract class AbstractOrderFillingViewModel<T> : WithCommandsViewModel, IOrderFillingViewModel<T> where T : class
    {
        IOrderFillingRepository _orderFillingRepository;

        FrameworkElement _currentOrderFilling;

        public FrameworkElement CurrentOrderFilling
        {
            get { return _currentOrderFilling; }
            protected set
            {
                _currentOrderFilling = value;
                RaisePropertyChanged(() => CurrentOrderFilling);
            }
        }

        bool _canClose;

        /// <summary>
        /// Top of the stack is the page currently shown; the bottom is the root page pushed by
        /// SetDocument, and each entry keeps the page's view with its view model.
        /// </summary>
        protected Stack<KeyValuePair<FrameworkElement, IOrderOfFillingViewModel>> _navigationHistory;

        public AbstractOrderFillingViewModel(IOrderFillingRepository orderFillingRepository)
        {
            _orderFillingRepository = orderFillingRepository;
            _canClose = false;
            _navigationHistory = new Stack<KeyValuePair<FrameworkElement, IOrderOfFillingViewModel>>();

            // Commands are registered under the keys "Close" and "GoBack"; GoBack is enabled only
            // while CanHandleGoBackCommand returns true.
            _commands["Close"] = new DelegateCommand(HandleCloseCommand);
            _commands["GoBack"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoBackCommand, CanHandleGoBackCommand));
        }

        /// <summary>
        /// Returning false tells Prism not to keep this view model in its region after navigating
        /// away from it.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Navigation away is never vetoed; the callback is invoked at once with true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Always true, so Prism reuses this instance for any navigation request aimed at it.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// The history is not cleared here, so a second call pushes the new root on top of any
        /// pages still stacked from an earlier document.
        /// </summary>
        public void SetDocument(T document)
        {
            if (!HasOrderFilling(document))
            {
                return;
            }

            IOrderOfFillingViewModel viewModel;
            var view = GetOrderFillingView(document, out viewModel);
            CurrentOrderFilling = view;
            
            // Wiring NavigateTo before the push lets the root page hand follow-up pages to
            // OrderNavigationHandler.
            viewModel.NavigateTo = OrderNavigationHandler;
            var item = new KeyValuePair<FrameworkElement, IOrderOfFillingViewModel>(view, viewModel);
            _navigationHistory.Push(item);
        }

        /// <summary>
        /// After this call the history is empty and CanCloseDialog stays true; nothing in this
        /// class sets it back to false.
        /// </summary>
        private void HandleCloseCommand()
        {
            CanCloseDialog = true;
            _navigationHistory.Clear();
        }

        /// <summary>
        /// Relies on the guard below: with history [root, A, B], Pop removes B and Peek shows A; at
        /// [root] alone the command is disabled, so the root is never popped.
        /// </summary>
        private void HandleGoBackCommand()
        {
            _navigationHistory.Pop();
            CurrentOrderFilling = _navigationHistory.Peek().Key;
        }

        private bool CanHandleGoBackCommand()
        {
            return _navigationHistory.Count > 1;
        }

        /// <summary>
        /// Same steps as SetDocument for a page reached from another page: push first, show the
        /// view, then wire its view model so the chain keeps going.
        /// </summary>
        protected void OrderNavigationHandler(FrameworkElement view, IOrderOfFillingViewModel viewModel)
        {
            var item = new KeyValuePair<FrameworkElement, IOrderOfFillingViewModel>(view, viewModel);
            _navigationHistory.Push(item);

            CurrentOrderFilling = view;

            viewModel.NavigateTo = OrderNavigationHandler;
        }

        protected abstract bool HasOrderFilling(T document);

        protected abstract FrameworkElement GetOrderFillingView(T document, out IOrderOfFillingViewModel viewModel);
    }
}
