/*
 * Contract for obtaining activities; an implementation returns an IActivity that moves folders.
 */
using LANBEREL.Repository.Activities;

namespace LANBEREL.Services.LogicLayer.EGRUL.Activities {
    public interface IServicesActivitiesSet {
        IActivity GetFolderMovementActivity();
    }
}
