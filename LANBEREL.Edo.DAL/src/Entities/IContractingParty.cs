using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Enums;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using TORDALOR.Repository.EDO;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Контрагент
    /// </summary>
    public interface IContractingParty : IHasLegalInfo, IEntity
    {
        /// <summary>
        /// Contractor's email address. Unlike the mailbox email on the connection, no validator is
        /// declared here, so any string is accepted.
        /// </summary>
        string Email { get; set; }

        /// <summary>
        /// Mailbox identifier of the contractor. It carries no length or null validation, unlike
        /// the connection's identifier, which must be 10 to 50 characters.
        /// </summary>
        string AbonentIdentifier { get; set; }

        /// <summary>
        /// Архивный ли контрагент. Архивный контрагент не видится в системе.
        /// </summary>
        bool Archived { get; set; }

        /// <summary>
        /// Заполняет контрагент полями из линза
        /// </summary>
        /// <param name="settings">Настройки абонента</param>
        void FillFromSettings(AbonentSettingsDto settings);

        /// <summary>
        /// Маршруты используемые для связи с данным контрагентом
        /// </summary>
        IEnumerable<IContractorRoute> Routes { get; }

        /// <summary>
        /// Добавить маршрут для связи с контрагентом через указанное соединение.
        /// Контрагент может быть использован для связи в любом количестве соединений.
        /// Это функция добавляет маршрут в эдо, позже необходимо его добавить
        /// в блок услуг. Добавлять маршрут в один и тот же блок услуг несколько раз
        /// нет необходимости. Функция игнорирует вторую попытку добавления в тот же блок услуг.
        /// </summary>
        /// <param name="connectionIdentifier">Уникальный идентификатор идентификатор</param>
        void AddRoute(Guid connectionIdentifier, ContractorRouteState state);

        /// <summary>
        /// Удаляет уже установленный маршрут для связи с контрагентом через указанный АЯ.
        /// </summary>
        /// <param name="connectionIdentifier">Уникальный идентификатор идентификатор</param>
        void RemoveRoute(Guid connectionIdentifier);

        /// <summary>
        /// Телефоны контрагента
        /// </summary>
        IList<IPhoneNumberWithNote> PhoneNumbers { get; set; }

        /// <summary>
        /// Сайт
        /// </summary>
        [UrlValidator(false)]
        string Site { get; set; }

        /// <summary>
        /// Адрес по месту регистрации
        /// </summary>
        IAddress JuridicalAddress { get; set; }

        /// <summary>
        /// Реальный адрес
        /// </summary>
        IAddress RealAddress { get; set; }

        /// <summary>
        /// Контрагентские представители
        /// </summary>
        IList<IRepresentative> Representatives { get; set; }

        /// <summary>
        /// Группа контрагента
        /// </summary>
        IContractorGroup ContractorGroup { get; set; }

        /// <summary>
        /// Импортер
        /// </summary>
        bool IsImporter { get; set; }

        /// <summary>
        /// Поставщик услуг по обработке ТКС
        /// </summary>
        bool IsProvider { get; set; }

        /// <summary>
        /// Лицензии контрагента
        /// </summary>
        IEnumerable<IContractorLicense> Licenses { get; }

        /// <summary>
        /// Добавить лицензию
        /// </summary>
        /// <param name="serialNumber">Серия и номер</param>
        /// <returns>Созданный экземпляр лицензии</returns>
        IContractorLicense AddLicense(string serialNumber);

        /// <summary>
        /// Удалить лицензию
        /// </summary>
        /// <param name="license">Лицензия</param>
        void RemoveLicense(IContractorLicense license);

        /// <summary>
        /// Были ли изменения лицензий
        /// </summary>
        bool IsLicensesChanged { get; }
    }
}
