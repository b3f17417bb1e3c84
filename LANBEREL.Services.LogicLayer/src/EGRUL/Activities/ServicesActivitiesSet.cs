/*
 * Supplies activities built from the settings service passed to its constructor. Each
 * GetFolderMovementActivity call creates a new FolderMovementActivity that shares that same
 * service instance.
 */
using LANBEREL.Services.LogicLayer.EGRUL.Activities.PendingAction;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Services.LogicLayer.EGRUL.Activities {
    public class ServicesActivitiesSet : IServicesActivitiesSet {
        private readonly IApplicationSettingsService _settingsService;

        public ServicesActivitiesSet(IApplicationSettingsService settingsService) {
            _settingsService = settingsService;
        }

        public IActivity GetFolderMovementActivity() {
            return new FolderMovementActivity(_settingsService);
        }
    }
}
