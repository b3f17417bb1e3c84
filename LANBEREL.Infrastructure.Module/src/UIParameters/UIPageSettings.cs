using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.WPF.Common;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Module.Views;

namespace LANBEREL.Infrastructure.Module.UIParameters {
  /// <summary>
  /// Класс определяющий настройки для страниц без переключателя
  /// </summary>
  internal class UIPageSettings : PropertyChangedObject, IUIPageSettings {
    /// <summary>
    /// Отображать ли данные о счетчиках
    /// </summary>
    private bool _showCounters;
    /// <summary>
    /// Отображать ли список операций
    /// </summary>
    private bool _showTransactions;

    /// <summary>
    /// Отображать ли данные о счетчиках
    /// </summary>
    public bool ShowCounters {
      get { return _showCounters; }
      set {
        // ShowRightPanel is computed from this flag, so it has to be re-raised here as well.
        // Without that, bindings to the right panel would keep a stale value.
        SetProperty(ref _showCounters, value, "ShowCounters");
        RaisePropertyChanged(() => ShowRightPanel);
      }
    }
    /// <summary>
    /// Отображать ли список операций
    /// </summary>
    public bool ShowTransactions {
      get { return _showTransactions; }
      set {
        SetProperty(ref _showTransactions, value, "ShowTransactions");
        RaisePropertyChanged(() => ShowRightPanel);
      }
    }

    /// <summary>
    /// Отображать ли правую панель
    /// </summary>
    public bool ShowRightPanel {
      // The panel is visible if either part is on. For example, counters on and transactions off
      // gives true.
      get { 
        return ShowCounters || ShowTransactions; 
      }
      // Setting the panel sets both parts to the same value. Each part re-raises ShowRightPanel,
      // so it is raised twice.
      set {
        ShowCounters = value;
        ShowTransactions = value;
      }
    }
  }
}
