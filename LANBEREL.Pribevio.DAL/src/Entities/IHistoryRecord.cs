namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using LANBEREL.Pribevio.DAL.Enums;
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Интерфейс записи справочника-истории
    /// </summary>
    public interface IHistoryRecord : IEntity
    {
        /// <summary>
        /// Gets or sets действие
        /// </summary>
        DocumentHistoryAction Action { get; set; }

        /// <summary>
        /// Gets or sets дата действия
        /// </summary>
        DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets пояснение действия
        /// </summary>
        string Details { get; set; }
    }
}
