/*
 * Contract for the parameters step of a tax letter, where one tax route is chosen from Routes into
 * SelectedRoute; unlike the info request variant it also confirms navigation.
 */
using LANBEREL.Repository;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxLetterParamsViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        IEnumerable<ITaxRoute> Routes { get; }
        ITaxRoute SelectedRoute { get; set; }
    }
}
