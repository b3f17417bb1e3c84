/*
 * Extends the shared connection import parameters contract with Routes, an observable collection
 * of IConnectionAdapter objects. The collection raises change notifications when items are added
 * or removed.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
/// <summary>
/// Интерфейс представления параметров импорта предприятия
/// </summary>
public interface IPfrCompanyImportParamsViewModel
                    : IConnectionImportParamsViewModel
                    , IViewModel
                    , INotifyPropertyChanged
                    , IWithCommandsViewModel
    {
    ObservableCollection<IConnectionAdapter> Routes { get; }
    }
}
