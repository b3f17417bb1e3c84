/*
 * Takes the ResiveId of a proactive document from the navigation parameters and exposes it with
 * change notification. The Close command sets it back to null.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Holds the identifier of the proactive document whose status is changed; the identifier
    /// comes with the navigation request.
    /// </summary>
    internal class ProactiveChangeStatusViewModel : WithCommandsViewModel, IProactiveChangeStatusViewModel
    {
        private string _resiveId;

        public ProactiveChangeStatusViewModel()
        {
            // Close only clears the id and raises the change notification for it.
            _commands["Close"] = new DelegateCommand(() => ResiveId = null);
        }

        public string ResiveId
        {
            get { return _resiveId; }
            set
            {
                _resiveId = value;
                RaisePropertyChanged(() => ResiveId);
            }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A null parameter value leaves ResiveId as it was, so a navigation without it does
            // not clear an id set earlier.
            var resiveId = navigationContext.Parameters["ResiveId"];
            if (resiveId != null)
            {
                ResiveId = resiveId;
            }
        }
    }
}
