namespace LANBEREL.Admin.Module.Views
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using DAL.Entities;
  using DAL.Constants;
  using Entities;
  using Enums;
  using Repository.DAL.Entities;
  using Repository.Enums;

  /// <summary>
  ///   Адаптер организации для настроек пользователя
  /// </summary>
  internal class UserSettingsCompanyAdapter : UserDepartmentsAvailability, IUserSettingsCompanyAdapter
  {
    /// <summary>
    ///   Создает новый экземпляр
    /// </summary>
    /// <param name="company">Организация</param>
    /// <param name="departmentsAvailability">Список выбранных ведомств</param>
    public UserSettingsCompanyAdapter(ICompany company, IDictionary<ModuleType, bool> departmentsAvailability)
      : base(departmentsAvailability)
    {
      Name = company.TitleWithComment;
      Identifier = company.Identifier;
    }

    /// <summary>
    ///   Название организации
    /// </summary>
    public string Name { get; }

    /// <summary>
    ///   Идентификатор компании
    /// </summary>
    public Guid Identifier { get; }

    /// <summary>
    ///   Получить или установить выбранное ведомство
    /// </summary>
    public CompanyDepartmentsSelectionType DepartmentsSelection
    {
      get
      {
        return GetDepartmentsSelection();
      }

      set
      {
        // The incoming value is ignored: if nothing is granted, every department is granted;
        // otherwise (some or all) every department is revoked. A click therefore toggles between
        // None and All.
        SetAvailability(GetDepartmentsSelection() == CompanyDepartmentsSelectionType.None);
        // An empty property name refreshes every binding, so the per-department flags and the
        // selection redraw together.
        RaisePropertyChanged(string.Empty);
      }
    }

    /// <summary>
    ///   Перевести доступ к ведомствам
    /// </summary>
    /// <param name="isAvailable">Признак доступности</param>
    private void SetAvailability(bool isAvailable)
    {
      // Only keys in ALL_DEPARTMENTS are written, so the dictionary is expected to hold exactly
      // those keys for All/None to be reached.
      foreach (var module in ModuleConstants.ALL_DEPARTMENTS)
      {
        DepartmentsAvailability[module] = isAvailable;
      }
    }

    /// <summary>
    ///   Получить выбранное ведомство
    /// </summary>
    /// <returns>Выбранное ведомство</returns>
    private CompanyDepartmentsSelectionType GetDepartmentsSelection()
    {
      // An empty dictionary counts as All, because All over no elements is true.
      if (DepartmentsAvailability.All(d => d.Value))
      {
        return CompanyDepartmentsSelectionType.All;
      }

      return DepartmentsAvailability.All(d => !d.Value)
        ? CompanyDepartmentsSelectionType.None
        : CompanyDepartmentsSelectionType.Some;
    }
  }
}
