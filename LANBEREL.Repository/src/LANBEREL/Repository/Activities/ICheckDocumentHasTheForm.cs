namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Предназначен для проверки наличия формы в документе, с отображением результатов в панели
  /// </summary>
  public interface ICheckDocumentHasTheForm : ICanDocImportActivity<string>, IActivity
  {
    /// <summary>
    /// Есть ли форма для данного документа
    /// </summary>
    bool IsDocumentHasTheForm { get; }
  }
}
