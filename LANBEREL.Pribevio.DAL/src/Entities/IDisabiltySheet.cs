namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using LANBEREL.Pribevio.Repository.Enums;
    using LANBEREL.Repository;
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Больничный лист
    /// </summary>
    public interface IDisabiltySheet : IContentEntity
    {
        /// <summary>
        /// Gets or sets связанный коннекшн
        /// </summary>
        IConnection Connection { get; set; }

        /// <summary>
        /// Gets or sets ФИО сотрудника
        /// </summary>
        IBaseFioEntity WorkerName { get; set; }

        /// <summary>
        /// Gets or sets СНИЛС сотрудника в формате XXX-XXX-XXX XX
        /// </summary>
        string WorkerSnils { get; set; }

        /// <summary>
        /// Gets or sets номер ЭЛН
        /// </summary>
        string Number { get; set; }

        /// <summary>
        /// Gets or sets дата регистрции ЭЛН в БД
        /// </summary>
        DateTime CreateDate { get; set; }

        /// <summary>
        /// Gets or sets дата формирования ЭЛН
        /// </summary>
        Nullable<DateTime> IssueDate { get; set; }

        /// <summary>
        /// Gets or sets дата начала периода нетрудоспособности
        /// </summary>
        Nullable<DateTime> StartDate { get; set; }

        /// <summary>
        /// Gets or sets дата окончания периода нетрудоспособности
        /// </summary>
        Nullable<DateTime> EndDate { get; set; }

        /// <summary>
        /// Gets or sets состояние
        /// </summary>
        DisabiltySheetState State { get; set; }

        /// <summary>
        /// Gets or sets текст ошибки при разборе ЭЛН
        /// </summary>
        string ErrorText { get; set; }

        /// <summary>
        /// Gets or sets версия ФСС файла
        /// </summary>
        string Version { get; set; }
    }
}
