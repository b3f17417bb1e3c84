using System;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
  /// <summary>
  /// Запись истории передачи
  /// </summary>
  public interface IPfrHistoryRecord : IEntity
  {
    /// <summary>
    /// То действие, которое произошло с документом
    /// </summary>
    DocumentExchangeHistoryAction Action { get; set; }

    /// <summary>
    /// Дата, на которую производится запись в историю передачи
    /// </summary>
    DateTime Date { get; set; }
    
    /// <summary>
    /// Доп. информация
    /// </summary>
    string Details { get; set; }
  }
}
