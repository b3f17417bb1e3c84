using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for the company synchronisation settings screen. It adds a dialog for choosing sync
    /// parameters and delayed busy indication.
    /// </summary>
    public interface IEdoCompanySynsViewModel : ISingleConnectionSyncSettingsViewModel, IDelayBusyViewModel
    {
        /// <summary>
        /// Получает запрос диалога выбора параметров синхронизации
        /// </summary>
        CanCloseUserDialogRequestt ChooseSyncDialogRequest { get; }

        /// <summary>
        /// Informational dialog. Unlike the other view models in this module, this one has a
        /// setter.
        /// </summary>
        UserDialogRequest InfoDialog { get; set; }

        /// <summary>
        /// Флаг для показа сведений о синхронизации.
        /// включается флагом отключения показа сведений о синхронизации
        /// получаемом через агента ФНС
        /// </summary>
        bool IsShowSyncInfo { get; }
    }   
}
