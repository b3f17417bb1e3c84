using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет модель-представления модуля настроек
    /// </summary>
    public interface ISettingsNavigationViewModel : IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {        
        /// <summary>
        /// Получает или устанавливает текущую часть модуля настроек
        /// </summary>       
        SettingsPartsNames State { get; set; }

        /// <summary>
        /// Получает активна ли миграция
        /// </summary>
        bool IsActiveExternalMigration { get; }

        /// <summary>
        /// Получает объект предоставляющий запросы к пользователю
        /// </summary>             
        UserDialogRequest ConfirmDialog { get; }
    }
}
