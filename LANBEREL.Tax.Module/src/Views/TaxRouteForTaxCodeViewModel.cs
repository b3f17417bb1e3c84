/*
 * Dialog model for picking one route for a tax code. Init stores the routes, the target code, the
 * flag and the callback, and it preselects the first route. Select hands the chosen route to the
 * callback and then closes by setting CanCloseDialog; Cancel only closes.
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
    /// Choice of one route for a tax code: the route selected on OK is handed to the action given in Init.
    /// </summary>
    internal class TaxRouteForTaxCodeViewModel : WithCommandsViewModel, ITaxRouteForTaxCodeViewModel
    {
        private bool _canCloseDialog;
        /// <summary>
        /// Starts empty so a view bound before Init still gets a list.
        /// </summary>
        private IEnumerable<ITaxRoute> _routes = Enumerable.Empty<ITaxRoute>();
        private ITaxRoute _selectedRoute;
        private Action<ITaxRoute> _chooseRouteAction;

        public TaxRouteForTaxCodeViewModel()
        {
            // Select stays disabled while no route is selected, which is the case when Init got an
            // empty list.
            Commands["Select"] = new AntiClickerCommandWrapper(new DelegateCommand(
                () =>
                {
                    _chooseRouteAction?.Invoke(SelectedRoute);
                    CanCloseDialog = true;
                },
                () => SelectedRoute != null));

            Commands["Cancel"] = new AntiClickerCommandWrapper(new DelegateCommand(() => CanCloseDialog = true));
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public IEnumerable<ITaxRoute> Routes
        {
            get { return _routes; }
            private set
            {
                _routes = value;
                RaisePropertyChanged(() => Routes);
            }
        }

        public string TargetTaxCode { get; private set; }

        public bool IsMultiRoutes { get; private set; }

        public ITaxRoute SelectedRoute
        {
            get { return _selectedRoute; }
            set
            {
                _selectedRoute = value;
                RaisePropertyChanged(() => SelectedRoute);
            }
        }

        public void Init(IEnumerable<ITaxRoute> routes, string targetTaxCode, Action<ITaxRoute> chooseRouteAction, bool isMultiRoutes)
        {
            _chooseRouteAction = chooseRouteAction;
            TargetTaxCode = targetTaxCode;
            IsMultiRoutes = isMultiRoutes;
            // Copied into a list, so the source is enumerated once and later changes to it are not
            // seen.
            Routes = routes.ToList();
            // The first route is preselected; with no routes SelectedRoute stays null.
            SelectedRoute = Routes.FirstOrDefault();
            // TargetTaxCode and IsMultiRoutes have plain private setters, so their changes are
            // announced here.
            RaisePropertyChanged(() => TargetTaxCode);
            RaisePropertyChanged(() => IsMultiRoutes);
        }
    }
}
