/*
 * Dialog model for marking any number of routes. Init wraps each route in a private adapter with
 * an IsSelected flag, and all start unmarked. Select passes the marked routes to the callback and
 * closes through CanCloseDialog; Cancel only closes and calls nothing.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Practices.Prism.Commands;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF.Commands;

    /// <summary>
    /// Choice of routes: the routes marked on OK are handed to the action given in Init.
    /// </summary>
    internal class TaxRoutesChooseViewModel : WithCommandsViewModel, ITaxRoutesChooseViewModel
    {
        private bool _canCloseDialog;
        /// <summary>
        /// Empty until Init, so bindings read an empty list before it.
        /// </summary>
        private IEnumerable<ITaxRouteChooseAdapter> _routes = Enumerable.Empty<ITaxRouteChooseAdapter>();
        private Action<IEnumerable<ITaxRoute>> _onSelectRoutesAction;

        public TaxRoutesChooseViewModel()
        {
            // Select is always enabled, so the callback can get an empty list. The list is built
            // once here and does not change with later marking.
            Commands["Select"] = new AntiClickerCommandWrapper(new DelegateCommand(
                () =>
                {
                    _onSelectRoutesAction?.Invoke(Routes.Where(r => r.IsSelected).Select(r => r.AdaptedItem).ToList());
                    CanCloseDialog = true;
                }));

            Commands["Cancel"] = new AntiClickerCommandWrapper(new DelegateCommand(() => CanCloseDialog = true));
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get
            {
                return _canCloseDialog;
            }

            set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public IEnumerable<ITaxRouteChooseAdapter> Routes
        {
            get
            {
                return _routes;
            }

            private set
            {
                _routes = value;
                RaisePropertyChanged(() => Routes);
            }
        }

        public void Init(IEnumerable<ITaxRoute> routes, Action<IEnumerable<ITaxRoute>> onSelectRoutesAction)
        {
            _onSelectRoutesAction = onSelectRoutesAction;
            // The cast makes the result a list of ITaxRouteChooseAdapter, the element type of
            // Routes.
            Routes = routes.Select(r => (ITaxRouteChooseAdapter)new TaxRouteChooseAdapter(r)).ToList();
        }

        /// <summary>
        /// IsSelected is set through the view and read only once, when Select runs; the adapter
        /// raises no change notice.
        /// </summary>
        private class TaxRouteChooseAdapter : ITaxRouteChooseAdapter
        {
            public TaxRouteChooseAdapter(ITaxRoute route)
            {
                AdaptedItem = route;
            }

            public bool IsSelected { get; set; }

            public ITaxRoute AdaptedItem { get; private set; }
        }
    }
}
