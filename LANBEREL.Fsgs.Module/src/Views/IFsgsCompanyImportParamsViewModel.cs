/*
 * Extends the connection import parameters view model with an observable list of connection
 * adapters used as routes.
 */
using System.Collections.ObjectModel;
using LANBEREL.Infrastructure.Interface.ControlViews;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsCompanyImportParamsViewModel : IConnectionImportParamsViewModel
    {
        ObservableCollection<IConnectionAdapter> Routes { get; }
    }
}
