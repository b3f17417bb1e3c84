using System;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Fsgs.DAL.Entities
{
    /// <summary>
    /// Запись истории обработки документооборота
    /// </summary>
    public interface IHistoryRecord : IEntity
    {
        /// <summary>
        /// Действие
        /// </summary>
        DocumentHistoryAction Action { get; set; }

        /// <summary>
        /// Дата
        /// </summary>
        DateTime Date { get; set; }

        /// <summary>
        /// Детали действия
        /// </summary>
        string Details { get; set; }
    }
}
