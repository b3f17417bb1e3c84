/*
 * Import-capable activity over string import info that also exposes a version notification flag.
 */
namespace LANBEREL.Repository.Activities
{
  public interface ICanDocImportActivityVersionCheck : ICanDocImportActivity<string>, IActivity
  {
    bool NeedShowActualVersionNotification { get; }
  }
}
