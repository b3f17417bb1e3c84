/*
 * Declares the view model contract for module settings: the current settings part, a read-only
 * IsEdoEnabled flag, and Prism region navigation that can be confirmed before leaving.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет интерфейс модели-представления, связанной с настройками модулей
    /// </summary>
    public interface IModulesSettingsViewModel: IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Settable, so the view can switch between module settings parts.
        /// </summary>
        ModulesSettingsPartsNames State { get; set; }

        bool IsEdoEnabled { get; }
    }
}
