/*
 * Adds to the update activity contract the found update information and whether an update is
 * needed.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    using TORDALOR.UpdateServiceProxy;
    using LANBEREL.Repository.Activities;

    public interface IAppUpdateActivity : IUpdateActivity
    {
        UpdateInfo UpdateInfo { get; }
        bool NeedUpdate { get; }
    }
}
