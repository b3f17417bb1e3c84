using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Module.Views;

namespace LANBEREL.Infrastructure.Module.UIParameters {
  /// <summary>
  /// Настройки страницы Документы
  /// </summary>
  internal class DocumentsPageSettings: PageWithDocumentsSettings, IDocumentsPageSettings {
    /// <summary>
    /// Отображение учреждения
    /// </summary>
    private bool _showContractor;
    /// <summary>
    /// Отображение учреждения
    /// </summary>
    public bool ShowContractor {
      // Adds the institution column, which only the Documents page has, on top of the shared
      // document page settings.
      get { return _showContractor; }
      set { SetProperty(ref _showContractor, value, "ShowContractor"); }
    }
  }
}
