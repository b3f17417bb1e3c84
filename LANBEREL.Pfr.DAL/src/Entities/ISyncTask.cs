using System;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
  /// <summary>
  /// A synchronization task of one type for one connection.
  /// </summary>
  public interface ISyncTask : IEntity
  {
    /// <summary>
    /// ConnectionIdentifier (Guid) - идентификатор соединения
    /// </summary>
    Guid ConnectionIdentifier { get; set; }

    /// <summary>
    /// Type - тип задачи синхронизации
    /// </summary>
    SyncTaskType Type { get; set; }
  }
}
