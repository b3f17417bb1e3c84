/*
 * Region view model contract that offers a list of ExchangeType values and a nullable
 * SelectedType, which can hold no selection. It also provides dialog requests for errors and
 * closing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrInfoRequestParamsViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IRegionMemberLifetime, INavigationAware
    {
        IEnumerable<ExchangeType> Types { get; }
        ExchangeType? SelectedType { get; set; }
        CanCloseUserDialogRequestt DialogRequest { get; }
        UserDialogRequest ErrorRequest { get; }
    }
}
