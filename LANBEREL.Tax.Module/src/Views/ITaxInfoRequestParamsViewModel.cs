/*
 * Contract for the parameters screen of an information request: one tax route is chosen from
 * Routes into SelectedRoute, and InfoRequest is the dialog request the view binds to.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxInfoRequestParamsViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, INavigationAware
    {
        IEnumerable<ITaxRoute> Routes { get; }
        ITaxRoute SelectedRoute { get; set; }
        UserDialogRequest InfoRequest { get; }
    }
}
