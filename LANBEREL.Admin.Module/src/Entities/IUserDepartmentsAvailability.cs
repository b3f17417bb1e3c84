namespace LANBEREL.Admin.Module.Entities
{
  using System.Collections.Generic;
  using Repository.Enums;
  using Utility.WPF.Common;

  /// <summary>
  /// Доступность пользователя к системам
  /// </summary>
  public interface IUserDepartmentsAvailability
  {
    /// <summary>
    ///   Доступность ведомств
    /// </summary>
    IDictionary<ModuleType, bool> DepartmentsAvailability { get; }

    /// <summary>
    /// Признак доступности ФСГС
    /// </summary>
    bool IsFsgsAvailable { get; set; }

    /// <summary>
    /// Признак доступности ФСРАР
    /// </summary>
    bool IsFsrarAvailable { get; set; }

    /// <summary>
    /// Признак доступности ФСС
    /// </summary>
    bool IsPribevioAvailable { get; set; }

    /// <summary>
    /// Признак доступности ПФР
    /// </summary>
    bool IsPfrAvailable { get; set; }

    /// <summary>
    /// Признак доступности Рострудинспекция
    /// </summary>
    bool IsCalviNiaAvailable { get; set; }

    /// <summary>
    /// Признак доступности РПН
    /// </summary>
    bool IsTalrefenAvailable { get; set; }

    /// <summary>
    /// Признак доступности ФНС
    /// </summary>
    bool IsTaxAvailable { get; set; }
  }
}
