namespace LANBEREL.Admin.Module.Entities
{
  using System;
  using System.Collections.Generic;
  using Repository.Enums;
  using Utility.WPF.Common;

  /// <summary>
  /// Доступность пользователя к системам
  /// </summary>
  internal class UserDepartmentsAvailability : PropertyChangedObject, IUserDepartmentsAvailability
  {
    /// <summary>
    ///   Доступность ведомств
    /// </summary>
    public IDictionary<ModuleType, bool> DepartmentsAvailability { get; }

    /// <summary>
    /// Создает новый экземпляр
    /// </summary>
    /// <param name="departmentsAvailability">Доступность ведомств</param>
    public UserDepartmentsAvailability(IDictionary<ModuleType, bool> departmentsAvailability)
    {
      // The dictionary is kept by reference, not copied, so the flag setters change the caller's
      // dictionary directly.
      DepartmentsAvailability = departmentsAvailability;
    }

    /// <summary>
    /// Признак доступности ФСГС
    /// </summary>
    public bool IsFsgsAvailable
    {
      // Each getter indexes the dictionary, so a missing department key throws; the dictionary
      // must contain all seven departments.
      get { return DepartmentsAvailability[ModuleType.Fsgs]; }
      // The empty property name refreshes all bindings, so aggregate views such as the three-state
      // selection update too.
      set { DepartmentsAvailability[ModuleType.Fsgs] = value; RaisePropertyChanged(String.Empty); }
    }

    /// <summary>
    /// Признак доступности ФСРАР
    /// </summary>
    public bool IsFsrarAvailable
    {
      get { return DepartmentsAvailability[ModuleType.Fsrar]; }
      set { DepartmentsAvailability[ModuleType.Fsrar] = value; RaisePropertyChanged(String.Empty); }
    }

    /// <summary>
    /// Признак доступности ФСС
    /// </summary>
    public bool IsPribevioAvailable
    {
      get { return DepartmentsAvailability[ModuleType.Pribevio]; }
      set { DepartmentsAvailability[ModuleType.Pribevio] = value; RaisePropertyChanged(String.Empty); }
    }

    /// <summary>
    /// Признак доступности ПФР
    /// </summary>
    public bool IsPfrAvailable
    {
      get { return DepartmentsAvailability[ModuleType.Pfr]; }
      set { DepartmentsAvailability[ModuleType.Pfr] = value; RaisePropertyChanged(String.Empty); }
    }

    /// <summary>
    /// Признак доступности Рострудинспекция
    /// </summary>
    public bool IsCalviNiaAvailable
    {
      get { return DepartmentsAvailability[ModuleType.CalviNia]; }
      set { DepartmentsAvailability[ModuleType.CalviNia] = value; RaisePropertyChanged(String.Empty); }
    }

    /// <summary>
    /// Признак доступности РПН
    /// </summary>
    public bool IsTalrefenAvailable
    {
      get { return DepartmentsAvailability[ModuleType.Talrefen]; }
      set { DepartmentsAvailability[ModuleType.Talrefen] = value; RaisePropertyChanged(String.Empty); }
    }

    /// <summary>
    /// Признак доступности ФНС
    /// </summary>
    public bool IsTaxAvailable
    {
      get { return DepartmentsAvailability[ModuleType.Tax]; }
      set { DepartmentsAvailability[ModuleType.Tax] = value; RaisePropertyChanged(String.Empty); }
    }
  }
}
