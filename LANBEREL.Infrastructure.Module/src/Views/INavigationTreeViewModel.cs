/*
 * Contract for the navigation tree view model: it extends the company tree filter contract with
 * Prism navigation, busy-delay support and a dialog request.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    public interface INavigationTreeViewModel: ICompanyTreeFilterViewModel, INotifyPropertyChanged, INavigationAware, IRegionMemberLifetime, IDelayBusyViewModel
    {
        CanCloseUserDialogRequestt DialogRequest { get; }
    }
}
