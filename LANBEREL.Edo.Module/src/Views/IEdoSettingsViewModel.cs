using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.LogicLayer;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for the exchange server settings page. It has a primary and an alternative host and
    /// port, and certificate boxes. IConfirmNavigationRequest lets the page ask for confirmation
    /// before navigating away, which is what ConfirmDialog is for. AutoUpdateSellerDocContent and
    /// ManualUpdateSellerDocContent choose how seller document content is filled.
    /// </summary>
    public interface IEdoSettingsViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        #region Сервер электронного документооборота
        /// <summary>
        /// Получает или задает адрес узла сервера электронного документооборота Выбранной конфигурации
        /// </summary>
        string ServerHost { get; set; }

        /// <summary>
        /// Получает или задает порт сервера электронного документооборота Выбранной конфигурации
        /// </summary>
        int ServerPort { get; set; }

        /// <summary>
        /// Получает или задает альтернативный адрес узла сервера электронного документооборота Выбранной конфигурации
        /// </summary>
        string ServerAlternativeHost { get; set; }

        /// <summary>
        /// Получает или задает альтернативный порт сервера электронного документооборота Выбранной конфигурации
        /// </summary>
        int ServerAlternativePort { get; set; }
        #endregion

        /// <summary>
        /// Область сертификата проверки подлинности
        /// </summary>
        ICertificateBoxViewModel EdoServerSearchCertificateBox { get; }

        /// <summary>
        /// Область сертификата шифрования
        /// </summary>
        ICertificateBoxViewModel EdoServerCertificateBox { get; }

        /// <summary>
        /// Запрос диалога подтверждения сохранения
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }

        /// <summary>
        /// Получает запрос диалога подтвреждения закрытия окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Надо ли проверять документы формата ДОП
        /// </summary>
        bool CanCheckSellerDoc { get; set; }

        /// <summary>
        /// Надо ли автоматически заполнять содержимое документа ДОП
        /// </summary>
        bool AutoUpdateSellerDocContent { get; set; }

        /// <summary>
        /// Ввод данных в документ вручную
        /// </summary>
        bool ManualUpdateSellerDocContent { get; set; }
    }
}
