using System;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Input;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Интерфейсное окно выбора сертификата.
    /// </summary>
    public interface ICertificateBoxViewModel : IViewModel, INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Сертификат.
        /// </summary>
        X509Certificate2 Certificate { get; set; }

        /// <summary>
        /// Отпечаток сертификата.
        /// </summary>
        string CertificateThumbprint { get; set; }

        /// <summary>
        /// Предметная информация о сертификате.
        /// </summary>
        string Subject { get; }

        /// <summary>
        /// Только для чтения.
        /// </summary>
        bool IsReadOnly { get; set; }

        /// <summary>
        /// Дата выпуска сертификата.
        /// </summary>
        DateTime? NotBefore { get; }

        /// <summary>
        /// Дата окончания действия сертификата.
        /// </summary>
        DateTime? NotAfter { get; }

        /// <summary>
        /// Состояние сертификата.
        /// </summary>
        CertificateStatus CertificateState { get; }

        /// <summary>
        /// Команда просмотра свойств сертификата.
        /// </summary>
        ICommand ViewProperties { get; }

        /// <summary>
        /// Команда выбора сертификата.
        /// </summary>
        ICommand SetSertificate { get; }

        /// <summary>
        /// Команда удаления сертификата.
        /// </summary>
        ICommand UnsetSertificate { get; }

        /// <summary>
        /// Вопрос на закрытие.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        #region Public methods

        /// <summary>
        /// Добавление валидатора проверки сертификата.
        /// </summary>
        /// <param name="validate">Действие проверки.</param>
        /// <param name="errorMessage">Сообщение ошибки.</param>
        void AddValidator(Func<X509Certificate2, bool> validate, string errorMessage);

        /// <summary>
        /// Проверка валидности сертификата.
        /// </summary>
        /// <returns>Результат проверки.</returns>
        bool Validate();

        #endregion

        #region Public events

        /// <summary>
        /// Событие смены сертификата.
        /// </summary>        
        event EventHandler OnCertificateChanged;

        #endregion
    }
}
