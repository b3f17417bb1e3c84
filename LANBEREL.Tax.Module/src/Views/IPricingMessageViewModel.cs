using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к модели просмотра просмотра сообщений об ошибках
    /// </summary>
    public interface IPricingMessageViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Коллекция файлов вложений
        /// </summary>
        ObservableCollection<ITaxMonitoringAttachAdapter> AttachmentFiles { get; }

        /// <summary>
        /// Имя документа для фильтра
        /// </summary>
        IUIValueContainer<string> DocumentName { get; }

        /// <summary>
        /// Диалог ошибки.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }
    }
}
