using System;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие передачи действий модуля при редактировании компании
    /// </summary>
    public class SetModuleEditingCompanyActionEvent : CompositePresentationEvent<SetModuleEditingCompanyActionEvent>
    {
        /// <summary>
        /// ModuleType
        /// </summary>
        public ModuleType ModuleType { get; set; }

        /// <summary>
        /// Сохранение из модуля
        /// </summary>
        public Action SaveAction { get; set; }

        /// <summary>
        /// Регистрация пользователя в модуле
        /// </summary>
        public Func<bool?> RegistrationAction { get; set; }

        /// <summary>
        /// проверка из модуля
        /// </summary>
        public Func<bool?> Validation { get; set; }

        /// <summary>
        /// Сменить сертификат
        /// </summary>
        public Action<X509Certificate2> ChangeCertificateAction { get; set; }

        /// <summary>
        /// Обновить сертификат на сервере
        /// </summary>
        public Func<bool?> RefreshCertOnServActions { get; set; }
    }
}
