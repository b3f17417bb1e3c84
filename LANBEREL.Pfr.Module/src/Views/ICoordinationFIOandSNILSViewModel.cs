/*
 * View model contract for editing a list of workers, each an IFioAndSnils entry, inside a Prism
 * region. It takes part in navigation and region lifetime through INavigationAware and
 * IRegionMemberLifetime.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
    public interface ICoordinationFIOandSNILSViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IRegionMemberLifetime, INavigationAware
    {
        /// <summary>
        /// ErrorDialog and DialogRequest are the requests through which the view shows dialogs.
        /// Exceptions is a settable list of Exception objects.
        /// </summary>
        UserDialogRequest ErrorDialog { get; set; }
        CanCloseUserDialogRequestt DialogRequest { get; set; }
        IList<Exception> Exceptions { get; set; }

        /// <summary>
        /// Список работников
        /// </summary>
        ObservableCollection<IFioAndSnils> FioAndSnilsList { get; set; }
    }
}
