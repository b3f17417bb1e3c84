/*
 * Backs a route-picking dialog. Initialize stores the caller's routes and two callbacks, builds
 * the select and close commands, and raises change notification for Routes and Commands. Select
 * passes SelectedRoute to the select callback and is enabled only while a route is selected. Close
 * calls the cancel callback. Both commands then set CanCloseDialog, which raises its own
 * notification. The commands exist only after Initialize has run.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.Module.Views
{
    internal class ChooseRouteViewModel : WithCommandsViewModel, IChooseRouteViewModel
    {
        private Action<IConnection> _selectCompanyAction;
        private bool _canCloseDialog;
        private Action _cancelAction;
        private IFsgsDalFacade _dalFacade;

        public ChooseRouteViewModel(IFsgsDalFacade dalFacade)
            :base()
        {
            _dalFacade = dalFacade;
        }

        public IEnumerable<IConnection> Routes { get; private set; }

        private IConnection RouteNames { get; set; }

        public IConnection SelectedRoute { get; set; }

        public bool KeepAlive => false;

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public void Initialize(IEnumerable<IConnection> routes, Action<IConnection> selectCompanyAction, Action cancelAction)
        {
            _selectCompanyAction = selectCompanyAction;
            _cancelAction = cancelAction;
            Routes = routes;
            RaisePropertyChanged(() => Routes);

            Commands["SelectCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
            {
                // Both callbacks are invoked with ?., so a null action is skipped but
                // CanCloseDialog is still set to true.
                _selectCompanyAction?.Invoke(SelectedRoute);
                CanCloseDialog = true;
            }, () => SelectedRoute != null));

            Commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
            {
                _cancelAction?.Invoke();
                CanCloseDialog = true;
            }));

            RaisePropertyChanged(() => Commands);
        }
    }
}
