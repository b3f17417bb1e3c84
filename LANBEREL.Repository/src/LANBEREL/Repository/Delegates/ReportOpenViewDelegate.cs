
namespace LANBEREL.Repository.Delegates
{
  /// <summary>
  /// Делагат отображения нового представления приложения
  /// </summary>
  /// <param name="viewName">Имя представления</param>
  public delegate void ReportOpenViewDelegate(string viewName);
}
