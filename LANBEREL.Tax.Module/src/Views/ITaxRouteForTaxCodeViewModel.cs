/*
 * Contract for choosing a tax route for a given tax code: Init supplies the candidate routes, the
 * target code, a callback that receives the chosen route and a multiple-routes flag.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxRouteForTaxCodeViewModel : LANBEREL.Utility.MVVM.IWithCommandsViewModel, LANBEREL.Utility.MVVM.IViewModel, INotifyPropertyChanged, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime, INotifyCanCloseChanged
    {
        IEnumerable<ITaxRoute> Routes { get; }
        string TargetTaxCode { get; }
        ITaxRoute SelectedRoute { get; set; }
        void Init(IEnumerable<ITaxRoute> routes, string targetTaxCode, Action<ITaxRoute> chooseRouteAction, bool isMultiRoutes);
    }
}
