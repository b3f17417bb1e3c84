using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Admin.Module.Events
{
  /// <summary>
  /// Событие для вызова диалога настройки подключения
  /// </summary>
  public class ShowConnectionStringDilaogEvent : CompositePresentationEvent<Admin.Module.Views.SqlConnectionString>
  {
  }

  /// <summary>
  /// Событие для отображения подключения к базе данных
  /// </summary>
  public class ChangeConnectionStringEvent : CompositePresentationEvent<Admin.Module.Views.SqlConnectionString>
  {
  }
}
