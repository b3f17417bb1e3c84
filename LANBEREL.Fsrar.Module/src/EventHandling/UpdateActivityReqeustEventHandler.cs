/*
 * Adds this module's update activities to a shared update request. It picks activities by request
 * name and appends them to the request's list.
 */
using LANBEREL.Fsrar.LogicLayer.Activities;
using LANBEREL.Fsrar.LogicLayer.Settings;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;
using System.Collections.Generic;

namespace LANBEREL.Fsrar.Module.EventHandling
{
    public class UpdateActivityReqeustEventHandler : IPracticesEventHandler<UpdateActivityReqeustEventArgs>
    {

        private IFsrarActivitiesSet _fsrarActivities;
        private IFsrarSettingsRepository _settingsRepository;
        public UpdateActivityReqeustEventHandler(IFsrarSettingsRepository settingsRepository,
                                                 IFsrarActivitiesSet fsrarActivities)
        {
            _settingsRepository = settingsRepository;
            _fsrarActivities = fsrarActivities;
        }
        public void Handle(UpdateActivityReqeustEventArgs parameter)
        {
            List<IUpdateActivity> fsrarActivities = new List<IUpdateActivity>();
            // Only the certificate-update request name produces an activity; any other name leaves
            // the list empty, so AddRange appends nothing.
            switch(parameter.RequestName)
            {
                case UpdateRequestNames.UpdateCertificatesFsrar:
                    // The activity is built for the requested update mode and receives the
                    // settings repository it needs.
                    fsrarActivities.Add(_fsrarActivities.GetUpdateFsrarCertsActivity(parameter.UpdateMode, _settingsRepository));
                    break;
            }
            parameter.UpdateActivities.AddRange(fsrarActivities);
        }
    }
}
