namespace LANBEREL.Pribevio.LogicLayer.Factories
{
    using System;

    using LANBEREL.Repository.Enums;

    /// <summary>
    /// Адаптер Листка нетрудоспособности работника для получения информации независимо от ее версии
    /// </summary>
    public interface IDisabiltySheetInfoAdapter
    {
        /// <summary>
        /// Фамилия работника
        /// </summary>
        string LastName { get; set; }

        /// <summary>
        /// Имя работника
        /// </summary>
        string FirstName { get; set; }

        /// <summary>
        /// Отчество работника
        /// </summary>
        string Patronymic { get; set; }

        /// <summary>
        /// ИНН работодателя присвоенный при регистрации в налоговом органе
        /// </summary>
        string INN { get; set; }

        /// <summary>
        /// Страховой номер индивидуального лицевого счета работника
        /// </summary>
        string SNILS { get; set; }

        /// <summary>
        /// Дата рождения работника
        /// </summary>
        DateTime Birthday { get; set; }

        /// <summary>
        /// Пол работника
        /// </summary>
        Gender Gender { get; set; }

        /// <summary>
        /// Регистрационный номер страхователя (РНС) в ФСС России
        /// </summary>
        string RegNumber { get; set; }

        /// <summary>
        /// Номер листка нетрудоспособности
        /// </summary>
        string Number { get; set; }

        /// <summary>
        /// Дата выдачи
        /// </summary>
        DateTime? IssueDate { get; set; }

        /// <summary>
        /// Дата начала действия
        /// </summary>
        DateTime? StartDate { get; set; }

        /// <summary>
        /// Дата окончания действия
        /// </summary>
        DateTime? EndDate { get; set; }

        /// <summary>
        /// Статус электронного листка нетрудоспособности
        /// </summary>
        string State { get; set; }
    }
}
