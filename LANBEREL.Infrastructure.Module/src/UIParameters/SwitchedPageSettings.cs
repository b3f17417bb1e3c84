using LANBEREL.Infrastructure.Interface.Events;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.WPF.Common;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Module.Views;

namespace LANBEREL.Infrastructure.Module.UIParameters {
  /// <summary>
  /// Класс определяющий настройки отображения страницы, вызываемой переключателем на мини-плашке, страница по умолчанию - скрыта
  /// </summary>
  internal class SwitchedPageSettings : UIPageSettings, ISwitchedPageSettings {
    /// <summary>
    /// Отображать ли страницу сейчас
    /// </summary>
    private bool _show;
    /// <summary>
    /// Отображать ли страницу сейчас
    /// </summary>
    public bool Show {
      // Show is whether the switched page is shown right now. It starts as false, so the page is
      // hidden by default.
      get { return _show; }
      set { SetProperty(ref _show, value, "Show"); }
    }
  }
}
