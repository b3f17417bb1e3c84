using System.Windows;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.Module.Views.EdoDocumentViewUtility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for viewing a document inside an exchange. It has the same members as
    /// IEdoDocumentViewModel except for the format-check properties.
    /// </summary>
    public interface IEdoExchangeDocumentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// Получает элемент, содержащий визульное представление формы в формате 1С
        /// </summary>
        UIElement VisualReportForm { get; }

        /// <summary>
        /// Получает признак, указывающий, занят ли ViewModel какой-либо операцией
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Получает признак, указывающий, можно ли редактировать документ
        /// </summary>
        bool CanEdit { get; }

        /// <summary>
        /// Получает признак, указывающий, отображается ли структура
        /// </summary>
        bool IsShowingStructure { get; }

        /// <summary>
        /// Получает запрос диалогового окна для отображения сообщений пользователю
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Получает запрос диалогового окна для отображения сообщений пользователю
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Получает запрос диалога подтверждения закрытия окна
        /// </summary>
        UserDialogRequest ConfirmCloseDialog { get; }
        #region Подпись документа

        /// <summary>
        /// Получает признак, указывающий, занят ли ViewModel проверкой подписи
        /// </summary>
        bool IsSignBusy { get; }

        /// <summary>
        /// Получает представление подписи
        /// </summary>
        string Signature { get; }

        /// <summary>
        /// Получает имя файла подписи
        /// </summary>
        string SignatureFileName { get; }

        /// <summary>
        /// Получает роль подписывающего
        /// </summary>
        LANBEREL.Edo.Repository.Enums.SignerRole Signer { get; }

        /// <summary>
        /// Получает признак, указывающий, является ли подпись корректной
        /// </summary>
        bool SignValid { get; }

        /// <summary>
        /// Получает дату составления документа для формирования имени файла
        /// </summary>
        string DateDoc { get; }
        #endregion
        /// <summary>
        /// Указывает, что отображать дату состаления документа для документов КМ и УКМ
        /// </summary>
        bool CanShowDateDoc { get; }
    }
}
