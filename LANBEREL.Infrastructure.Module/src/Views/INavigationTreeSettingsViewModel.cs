/*
 * Defines the view model for navigation tree settings: a read-only set of per-module views, two
 * settable modes for tree layout and company sorting, change notification and a can-close signal.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет интерфейс модели-представления, связанной с настройками дерева навигации
    /// </summary>
    public interface INavigationTreeSettingsViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        /// <summary>
        /// Получает переключатели модулей
        /// </summary>
        IEnumerable<IModuleTreeSettingsView> ModulesViews { get; }

        TreeViewMode TreeViewMode { get; set; }

        /// <summary>
        /// Like TreeViewMode, this enum comes from the DAL enums namespace.
        /// </summary>
        CompaniesSortMode CompaniesSortMode { get; set; }
    }
}
