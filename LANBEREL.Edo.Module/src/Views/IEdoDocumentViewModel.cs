using System.Windows;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.Module.Views.EdoDocumentViewUtility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for viewing one electronic document. It covers the rendered form, signature
    /// verification (IsSignBusy, SignValid), and the format check results (TalmetraCheckResult,
    /// TalmetraErrCount, IsTalmetraBussy). IsBusy and IsSignBusy are separate so that signature checking can
    /// run alongside other work.
    /// </summary>
    public interface IEdoDocumentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, INavigationAware, IRegionMemberLifetime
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

        /// <summary>
        /// Требуется ли показывать результаты проверки минимума
        /// </summary>
        bool ShowCheckResults { get; set; }

        /// <summary>
        /// Результат проверки минимума
        /// </summary>
        LANBEREL.TalmetraCore.Entities.ITalmetraResult TalmetraCheckResult { get; set; }

        /// <summary>
        /// Проверятся ли минимум
        /// </summary>
        bool IsTalmetraBussy { get; }

        /// <summary>
        /// ошибки, найденные при проверки минимума
        /// </summary>
        int TalmetraErrCount { get; }
    }
}
