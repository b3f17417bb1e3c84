using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Details of an outgoing request: the date it is asked for.
    /// </summary>
    public class PfrSendDetailsViewModel : WithCommandsViewModel, IPfrSendDetailsViewModel
    {
        private DateTime? _selectedDate;

        public DateTime? SelectedDate
        {
            get { return _selectedDate; }
            set { _selectedDate = value; RaisePropertyChanged(() => SelectedDate); }
        }

        public bool KeepAlive { get { return true; } }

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
    }
}
