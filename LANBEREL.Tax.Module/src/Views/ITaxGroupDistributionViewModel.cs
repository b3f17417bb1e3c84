/*
 * Contract for the group distribution view model hosted in a Prism region, exposing a read-only
 * theme and taking part in navigation confirmation.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxGroupDistributionViewModel: IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        string Theme { get; }
    }
}
