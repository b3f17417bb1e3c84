using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Services
{
    /// <summary>
    /// Инфраструктурный сервис получения моделей представлений (Factory).
    /// </summary>
    public interface IInfrastructureViewFactory
    {
        /// <summary>
        /// Диалоговое окно об истечении сертификатов.
        /// </summary>
        IView<ICertsExpireDialogViewModel> GetExpireCertsView();

        /// <summary>
        /// Диалоговое окно об обновлении лицензии CSP.
        /// </summary>
        IView<IUpdateCspLissiDialogViewModel> GetUpdateCspLissiView();

        /// <summary>
        /// Диалоговое окно об обновлении лицензии CryptoPro.
        /// </summary>
        IView<IUpdateCryptoProDialogViewModel> GetUpdateCryptoProView();

        /// <summary>
        /// Информационые сообщения от ТО.
        /// </summary>
        IView<INoticesViewModel> GetNoticesView();

        /// <summary>
        /// Список изменений между версиями.
        /// </summary>
        IChangesListView GetChangesListView(string fromVersion, string toVersion);

        /// <summary>
        /// Вью управления темами N3D.
        /// </summary>
        INotifyCanCloseView GetThemeNotifyView();
        /// <summary>
        /// Unlike the dialog methods above, these two return views typed by their view-model
        /// contracts, with no setup arguments.
        /// </summary>
        IView<INewsViewModel> GetNewsView();
        IView<IUpdateCertMessageViewModel> GetUpdateCertMessageView();
    }
}
