namespace LANBEREL.Admin.Module.Events
{
  using Microsoft.Practices.Prism.Events;

  /// <summary>
  /// Событие изменения состава пользователей 
  /// </summary>
  public class CompanyUsersChangedEvent : CompositePresentationEvent<CompanyUsersChangedEvent>
  {
  }
}
