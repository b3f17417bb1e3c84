using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Validators;

namespace LANBEREL.Fsgs.DAL.Entities
{
    /// <summary>
    /// Информация о направлении сдачи отчетности
    /// </summary>
    public interface IDepartment : IEntity
    {
        /// <summary>
        /// Наименование подразделения
        /// </summary>
        [DepartmentNameValidator]
        string Name { get; set; }

        /// <summary>
        /// Регистрационный номер
        /// </summary>
        [DepartmentRegNumberValidator]
        string RegNumber { get; set; }

        /// <summary>
        /// Адрес эл. почты
        /// </summary>
        [EmailValidator(true)]
        string Email { get; set; }

        /// <summary>
        /// Смещение часового пояса по отношению к Гринвичу, в часах
        /// </summary>
        short? TimeZone { get; set; }

        /// <summary>
        /// Версия пакета
        /// </summary>
        PackageVersion PackageVersion { get; set; }

        /// <summary>
        /// Рабочий режим
        /// </summary>
        int? WorkMode { get; set; }

        /// <summary>
        /// Список сертификатов подключения к данному направлению
        /// </summary>
        IEnumerable<IDepartmentCertificate> Certificates { get; }
        /// <summary>
        /// Добавление сертификата к списку 
        /// </summary>
        void AddCertificate(X509Certificate2 certificate);
        /// <summary>
        /// Bulk form of AddCertificate. Like ClearCertificates, it changes the list behind
        /// Certificates, and such changes are what IsCertificatesChanged is meant to flag for
        /// saving. The parameter is the incoming certificates, not the current list, even though it
        /// shares the property's name.
        /// </summary>
        void AddCertificates(IEnumerable<X509Certificate2> Certificates);
        /// <summary>
        /// Очистка списка сертификатов
        /// </summary>
        void ClearCertificates();
        /// <summary>
        /// Список сумм сертификатов
        /// </summary>
        IEnumerable<string> GetCertThumbprints();
        /// <summary>
        /// Признак того, что список сертификатов был модифицирован и его надо сохранить
        /// </summary>
        bool IsCertificatesChanged { get; }
    }
}
