using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс настроек вью "Главная"
  /// </summary>
  public interface IMainPageSettings : IUIPageSettings 
  {
    /// <summary>
    /// Показывать календарь
    /// </summary>
    bool ShowCalendar { get; set; }
    /// <summary>
    /// Показывать список компаний
    /// </summary>
    bool ShowCompanies { get; set; }
    /// <summary>
    /// Показывать актуальную отчетность
    /// </summary>
     bool ShowActualReporting { get; set; }

    /// <summary>
    /// Режим сортировки списка компаний
    /// </summary>
    CompaniesSortMode CompaniesSortMode { get; set; }

  }
}
