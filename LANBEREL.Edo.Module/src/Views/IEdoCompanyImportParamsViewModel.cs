/*
 * Extends the connection import-parameters contract with commands and change notification, and
 * exposes the routes as an observable collection.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public interface IEdoCompanyImportParamsViewModel : IConnectionImportParamsViewModel, IWithCommandsViewModel, INotifyPropertyChanged
    {
        ObservableCollection<IConnection> Routes { get; }
    }
}
