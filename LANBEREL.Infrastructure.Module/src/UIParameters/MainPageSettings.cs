using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Module.Views;

namespace LANBEREL.Infrastructure.Module.UIParameters {
  /// <summary>
  /// Настройки главной страницы
  /// </summary>
  internal class MainPageSettings: UIPageSettings, IMainPageSettings {
    /// <summary>
    /// Отображение календаря не главной странице
    /// </summary>
    private bool _showCalendar;
    /// <summary>
    /// Each setter passes its property name as a string literal to SetProperty. Renaming the
    /// property without changing this string stops bindings from being notified.
    /// </summary>
    public bool ShowCalendar {
      get { return _showCalendar; }
      set {SetProperty(ref _showCalendar, value, "ShowCalendar"); }
    }

    /// <summary>
    /// Отображать Компании на главной странице
    /// </summary>
    private bool _showCompanies;
    public bool ShowCompanies {
      get { return _showCompanies; }
      set { SetProperty(ref _showCompanies, value, "ShowCompanies"); }
    }

    /// <summary>
    /// Отображать панель "Фактическая отчетность"
    /// </summary>
    private bool _showActualReporting;
    public bool ShowActualReporting {
      get { return _showActualReporting; }
      set { SetProperty(ref _showActualReporting, value, "ShowActualReporting"); }
    }

    /// <summary>
    /// Holds the current sort order for the companies list on the main page. The default is the
    /// first member of the enum.
    /// </summary>
    private CompaniesSortMode _companiesSortMode;
    public CompaniesSortMode CompaniesSortMode {
      get { return _companiesSortMode; }
      set { SetProperty(ref _companiesSortMode, value, "CompaniesSortMode"); }
    }
  }
}
