namespace LANBEREL.Pribevio.DAL.Entities.DisabiltySheet
{
    using System;
    using System.IO;
    using LANBEREL.Pribevio.Repository.Enums;
    using LANBEREL.Repository;
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Больничный лист
    /// </summary>
    public abstract class AbstractDisabiltySheet : BaseContentEntity, IDisabiltySheet
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="AbstractDisabiltySheet"/>.
        /// </summary>
        /// <param name="fillContentAction">
        /// Действие по заполнению контента
        /// </param>
        public AbstractDisabiltySheet(Action<Stream> fillContentAction)
            : base(fillContentAction)
        {
        }

        /// <summary>
        /// Gets or sets связанный коннекшн
        /// </summary>
        public IConnection Connection { get; set; }

        /// <summary>
        /// Gets or sets ФИО сотрудника
        /// </summary>
        public IBaseFioEntity WorkerName { get; set; }

        /// <summary>
        /// Gets or sets СНИЛС сотрудника в формате XXX-XXX-XXX XX
        /// </summary>
        public string WorkerSnils { get; set; }

        /// <summary>
        /// Gets or sets номер ЭЛН
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Gets or sets дата регистрции ЭЛН в БД
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Gets or sets дата формирования ЭЛН
        /// </summary>
        public Nullable<DateTime> IssueDate { get; set; }

        /// <summary>
        /// Gets or sets дата начала периода нетрудоспособности
        /// </summary>
        public Nullable<DateTime> StartDate { get; set; }

        /// <summary>
        /// Gets or sets дата окончания периода нетрудоспособности
        /// </summary>
        public Nullable<DateTime> EndDate { get; set; }

        /// <summary>
        /// Gets or sets состояние
        /// </summary>
        public DisabiltySheetState State { get; set; }

        /// <summary>
        /// Gets or sets текст ошибки при разборе ЭЛН
        /// </summary>
        public string ErrorText { get; set; }

        /// <summary>
        /// Gets or sets версия ФСС файла
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Gets a value indicating whether flag определяющий был ли изменен контент
        /// </summary>
        public override bool IsContentChanged
        {
            get
            {
                // This applies to every sheet, the proxy included, because neither derived class
                // overrides it. Content counts as changed even if it was never read. For a
                // ProxyDisabiltySheetEntity, this flag therefore does not show whether the fill
                // action has run, and it cannot be used to skip writing unread content.
                return true;
            }
        }
    }
}
