using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Module.Views;

namespace LANBEREL.Infrastructure.Module.UIParameters {
  /// <summary>
  /// Класс определяющий настройки страницы, связанной с документами
  /// </summary>
  internal class PageWithDocumentsSettings: SwitchedPageSettings, IPageWithDocumentsSettings {
    /// <summary>
    /// Отображение компании
    /// </summary>
    private bool _showCompany;
    /// <summary>
    /// Отображение даты
    /// </summary>
    private bool _showDate;
    /// <summary>
    /// Отображение Имени
    /// </summary>
    private bool _showName;
    /// <summary>
    /// Отображение статуса
    /// </summary>
    private bool _showState;
    /// <summary>
    /// Отображать список
    /// </summary>
    private bool _showList;

    /// <summary>
    /// Отображение компании
    /// </summary>
    public bool ShowCompany {
      // The flags in this class are shared by the Documents and Reporting pages. All of them start
      // as false, so the matching columns are hidden until they are set.
      get { return _showCompany; }
      set { SetProperty(ref _showCompany, value, "ShowCompany"); }
    }
    /// <summary>
    /// Отображение даты
    /// </summary>
    public bool ShowDate {
      get { return _showDate; }
      set { SetProperty(ref _showDate, value, "ShowDate"); }
    }
    /// <summary>
    /// Отображение Имени
    /// </summary>
    public bool ShowName {
      get { return _showName; }
      set { SetProperty(ref _showName, value, "ShowName"); }
    }
    /// <summary>
    /// Отображение статуса
    /// </summary>
    public bool ShowState {
      get { return _showState; }
      set { SetProperty(ref _showState, value, "ShowState"); }
    }
    /// <summary>
    /// Список документов или иерархический
    /// </summary>
    public bool ShowList {
      // ShowList chooses between a flat list and a hierarchical view. False means the hierarchical
      // view.
      get { return _showList; }
      set { SetProperty(ref _showList, value, "ShowList"); }
    }
  }
}
