/*
 * Contract for a region-hosted view model that shows a read-only text report, takes part in
 * navigation confirmation and signals changes in whether it may close.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxTextDocumentViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged
    {
        string Report { get; }
    }
}
