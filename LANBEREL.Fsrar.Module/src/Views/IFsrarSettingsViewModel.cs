using LANBEREL.Infrastructure.Interface.Services;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Интерфейс представления страницы настроек ФСРАР
    /// </summary>
    internal interface IFsrarSettingsViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Коробка для выбора(Контактного лица) сертификата ЭП Заявителя ФСРАР
        /// </summary>
        ICertificateBoxViewModel FsrarCertificateBox { get; }

        /// <summary>
        /// Коробка для выбора(Контактного лица) сертификата ЭП ФСРАР
        /// </summary>
        ICertificateBoxViewModel AuthorityCertificateBox { get; }

        /// <summary>
        /// Действия для отображения диалога
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }
    }
}
