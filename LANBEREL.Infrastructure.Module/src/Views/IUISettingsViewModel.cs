using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Выступает в роли интерфейса для моделей-представлений, которые содержат настройки UI
    /// </summary>
    public interface IUISettingsViewModel : IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {         
        /// <summary>
        /// Получает или устанавливает текущую секцию представления
        /// </summary>
        UISettingsPart CurrentPart { get; set; }

        /// <summary>
        /// Получает объект предоставляющий интерфейс для взаимодействия с пользователем
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }      
    }
}
