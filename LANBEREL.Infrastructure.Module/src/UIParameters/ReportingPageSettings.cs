using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Module.Views;

namespace LANBEREL.Infrastructure.Module.UIParameters {
  /// <summary>
  /// Настройки страницы Отчетность
  /// </summary>
  internal class ReportingPageSettings: PageWithDocumentsSettings, IReportingPageSettings {
    /// <summary>
    /// Отображение подразделения
    /// </summary>
    private bool _showDepartment;
    /// <summary>
    /// Отображение модуля
    /// </summary>
    private bool _showModule;
    /// <summary>
    /// Отображение периода
    /// </summary>
    private bool _showPeriod;
    /// <summary>
    /// Отображение субъекта (региона)
    /// </summary>
    private bool _showRegion;
    /// <summary>
    /// Отображение года
    /// </summary>
    private bool _showYear;
    /// <summary>
    /// Отображение логина
    /// </summary>
    private bool _showUserLogin;
    /// <summary>
    /// Отображение номера корректировки
    /// </summary>
    private bool _showCorrectionNumber;
    /// <summary>
    /// Отображение имени файла документа
    /// </summary>
    private bool _showFileName;

    /// <summary>
    /// Отображение подразделения
    /// </summary>
    public bool ShowDepartment {
      // These column flags exist only on the Reporting page. Each one raises change notification
      // under its own name, and they do not affect each other.
      get { return _showDepartment; }
      set { SetProperty(ref _showDepartment, value, "ShowDepartment"); }
    }
    /// <summary>
    /// Отображение модуля
    /// </summary>
    public bool ShowModule {
      get { return _showModule; }
      set { SetProperty(ref _showModule, value, "ShowModule"); }
    }
    /// <summary>
    /// Отображение периода
    /// </summary>
    public bool ShowPeriod {
      get { return _showPeriod; }
      set { SetProperty(ref _showPeriod, value, "ShowPeriod"); }
    }
    /// <summary>
    /// Отображение субъекта (региона)
    /// </summary>
    public bool ShowRegion {
      get { return _showRegion; }
      set { SetProperty(ref _showRegion, value, "ShowRegion"); }
    }
    /// <summary>
    /// Отображение года
    /// </summary>
    public bool ShowYear {
      get { return _showYear; }
      set { SetProperty(ref _showYear, value, "ShowYear"); }
    }
    /// <summary>
    /// Отображение логина
    /// </summary>
    public bool ShowUserLogin {
      get { return _showUserLogin; }
      set { SetProperty(ref _showUserLogin, value, "ShowUserLogin"); }
    }
    /// <summary>
    /// Отображение номера корректировки
    /// </summary>
    public bool ShowCorrectionNumber {
      // The correction number column is independent of ShowFileName and the other flags, and no
      // combination of them is enforced.
      get { return _showCorrectionNumber; }
      set { SetProperty(ref _showCorrectionNumber, value, "ShowCorrectionNumber"); }
    }

    /// <summary>
    /// Отображение имени файла документа
    /// </summary>
    public bool ShowFileName {
      get { return _showFileName; }
      set { SetProperty(ref _showFileName, value, "ShowFileName"); }
    }
  }
}
