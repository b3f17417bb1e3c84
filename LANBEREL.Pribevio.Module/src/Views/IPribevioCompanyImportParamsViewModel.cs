/*
 * Adds an observable list of connection adapters, named Routes, to the generic connection import
 * parameters view model.
 */
using System.Collections.ObjectModel;
using LANBEREL.Infrastructure.Interface.ControlViews;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IPribevioCompanyImportParamsViewModel : IConnectionImportParamsViewModel
    {
        ObservableCollection<IPribevioConnectionAdapter> Routes { get; }   
    }
}
