/*
 * Contract for the UI structure settings view model: it exposes the UISettings tree, toggles for
 * filter folding and animation, and info and confirm dialogs; it is IDisposable, so whoever
 * creates it should dispose it.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет интерфейс модели-представления, связанной с настройками структуры интерфейса
    /// </summary>
    public interface IUIStructureSettingsViewModel: IViewModel, INotifyPropertyChanged, IDisposable, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {                
        IUISettings UISettings { get; }

        bool DisableFilterFolding { get; set; }

        bool DisableAnimation { get; set; }
        
        UserDialogRequest InfoDialog { get; }

        UserDialogRequest ConfirmDialog { get; }        
    }
}
