using System;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Запись истории контрагента
    /// </summary>
    internal class HistoryRecordEntity : IHistoryRecord
    {
        /// <summary>
        /// History entry holding an action, its time and free-text details.
        /// </summary>
        public HistoryRecordEntity() { }

        /// <summary>
        /// Действие
        /// </summary>
        public ActionType Action { get; set; }

        /// <summary>
        /// Время создания записи
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Детали
        /// </summary>
        public string Details { get; set; }
    }
}
