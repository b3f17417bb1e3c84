/*
 * Coordinates leaving a page that may have unsaved changes. Pages register a change check and a
 * post action. NavigateAsyncFrom queues the success action; for a registered page, it also blocks
 * navigation and runs the post action on a background task. SetNavigationRequest later resolves
 * the wait by either running every queued action in order or discarding them all, and it re-allows
 * navigation in both cases.
 */
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    public class PageNavigationDispatcher : IPageNavigationDispatcher
    {
        /// <summary>
        /// Actions held until navigation is confirmed; they run in the order they were added and
        /// are cleared together.
        /// </summary>
        private IList<Action> _pendingActionList;
        private IDictionary<HeaderPartsNames, NavigateParams> _pageParamsCatalog;

        private Boolean _isNavigationAllowed;

        public PageNavigationDispatcher()
        {
            _pendingActionList = new List<Action>();
            _pageParamsCatalog = new Dictionary<HeaderPartsNames, NavigateParams>();
            _isNavigationAllowed = true;
        }

        public Boolean IsNavigationAllowed
        {
            get
            {
                return _isNavigationAllowed;
            }
            private set
            {
                _isNavigationAllowed = value;
            }
        }

        public void Register(HeaderPartsNames headerPage, Func<bool> isPageChanged, Action<Func<bool>> postAction)
        {
            var newParams = new NavigateParams(isPageChanged, postAction);
            // Registering the same page again replaces its earlier entry.
            _pageParamsCatalog[headerPage] = newParams;
        }

        public void AddPendingAction(Action pendingAction)
        {
            _pendingActionList.Add(pendingAction);
        }

        public void NavigateAsyncFrom(HeaderPartsNames headerPage, Action sucessAction, Action restoreNavigationState)
        {
            _pendingActionList.Add(sucessAction);
            // An unregistered page has nothing to confirm, so every queued action, sucessAction
            // included, runs at once on the caller's thread.
            if (!_pageParamsCatalog.ContainsKey(headerPage))
            {
                CompleteAllPendingAction();
                return;
            }
            IsNavigationAllowed = false;
            var task = Task.Factory.StartNew(() =>
            {
                var param = _pageParamsCatalog[headerPage];
                Func<Boolean> isPageChanged = param.IsPageChangedFunc;
                Action<Func<Boolean>> postAction = param.PostAction;

                // restoreNavigationState runs on the UI thread with navigation briefly allowed,
                // and navigation is then blocked again.
                UIThreadDispatcher.Instance.Invoke(() =>
                {
                    IsNavigationAllowed = true;
                    restoreNavigationState();
                    IsNavigationAllowed = false;
                }, DispatcherPriority.Normal);
                // postAction receives the page's change check, and navigation stays blocked until
                // SetNavigationRequest is called.
                postAction(isPageChanged);
            });
        }

        public void SetNavigationRequest(HeaderPartsNames headerPage, Boolean isNavigatedAllowed)
        {
            // Both branches re-allow navigation: true runs the pending actions and then clears
            // them, while false drops them without running any.
            if (isNavigatedAllowed)
            {
                IsNavigationAllowed = true;
                CompleteAllPendingAction();
            }
            else
            {
                IsNavigationAllowed = true;
                ClearPendingList();
            }
        }

        private void ClearPendingList()
        {
            _pendingActionList.Clear();
        }

        private void CompleteAllPendingAction()
        {
            // If an action throws, the loop stops before ClearPendingList, and the remaining
            // actions stay in the list.
            foreach (Action action in _pendingActionList)
            {
                action();
            }
            ClearPendingList();
        }
    }
}
