namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс для настроек вью "Список документов "
  /// </summary>
  public interface IDocumentsPageSettings : IPageWithDocumentsSettings, ISwitchedPageSettings, IUIPageSettings 
  {
    /// <summary>
    /// Показывать название контрагента
    /// </summary>
    bool ShowContractor { get; set; }
  }
}
