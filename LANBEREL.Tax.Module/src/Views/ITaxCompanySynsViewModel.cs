using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Tax.Repository;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к модели просмотра представления синхронизации организации.
    /// </summary>
    public interface ITaxCompanySynsViewModel : ISingleConnectionSyncSettingsViewModel
    {
        /// <summary>
        /// Возвращает или задает интерактивный запрос.
        /// </summary>
        UserDialogRequest InfoDialog { get; set; }

        /// <summary>
        /// Возвращает занчение, указывающее, следует ли отображать информацию о синхронизации.
        /// </summary>
        bool IsShowSyncInfo { get; }
    }
}
