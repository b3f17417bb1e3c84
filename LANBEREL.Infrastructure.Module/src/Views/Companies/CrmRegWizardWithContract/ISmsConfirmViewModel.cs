using LANBEREL.Utility.Common;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Модель представления возможности проверки кода идентификации абонента, полученного посредством SMS
    /// </summary>
    public interface ISmsConfirmViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Сообщение, выводимое при диалоге с пользователем
        /// </summary>
        string DialogMessage { set; get; }

        /// <summary>
        /// Код подтверждения, полученный из SMS
        /// </summary>
        string ConfirmCode { set; get; }

        /// <summary>
        /// Результат проверки кода подтверждения
        /// </summary>
        ValidationState SmsValidationState { set; get; }

        /// <summary>
        /// Метод для конфигурирования модели представления для отображения диалога с пользователем
        /// </summary>
        /// <param name="message">Сообщение для вывода в диалоге с пользователем</param>
        /// <param name="requisite">Реквизиты подключения</param>
        /// <param name="onOk"> Срабатывает,если код подтвержден</param>
        /// <param name="onCancel">срабатывает,если код не подтвержден.</param>
        void Configure(string message, CertificatesRequisites.Requisite requisite, System.Action<CertificatesRequisites.Requisite> onOk, System.Action onCancel,string contractN);
    }
}
