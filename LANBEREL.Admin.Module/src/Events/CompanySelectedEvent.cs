namespace LANBEREL.Admin.Module.Events
{
  using DAL.Entities;
  using Microsoft.Practices.Prism.Events;

  /// <summary>
  ///   Событие выбора или снятия выбора организации
  /// </summary>
  public class CompanySelectedEvent : CompositePresentationEvent<ICompany>
  {
  }
}
