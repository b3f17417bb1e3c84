/*
 * Contracts for choosing several tax routes at once: Init supplies the routes and a callback
 * receiving the chosen ones, and each route is shown through an adapter pairing it with a settable
 * IsSelected flag.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxRouteChooseAdapter
    {
        bool IsSelected { get; set; }
        ITaxRoute AdaptedItem { get; }
    }

    public interface ITaxRoutesChooseViewModel : LANBEREL.Utility.MVVM.IWithCommandsViewModel, LANBEREL.Utility.MVVM.IViewModel, INotifyPropertyChanged, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime, INotifyCanCloseChanged
    {
        void Init(IEnumerable<ITaxRoute> routes, Action<IEnumerable<ITaxRoute>> onSelectRoutesAction);
        IEnumerable<ITaxRouteChooseAdapter> Routes { get; }
    }
}
