using System;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// История операций по документообороту
    /// </summary>
    public interface IHistoryRecord
    {
        /// <summary>
        /// Дата записи
        /// </summary>
        DateTime CreationDate { get; set; }

        /// <summary>
        /// Действие выполняемое в системе в связи с документооборотом
        /// </summary>
        ActionType Action { get; set; }

        /// <summary>
        /// Детально только строка
        /// </summary>
        string Details { get; set; }
    }
}
