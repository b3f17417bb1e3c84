/*
 * Answers an update activity request by adding to the event's UpdateActivities list the single
 * activity that matches RequestName, built from the infrastructure activities set with the
 * request's update mode.
 */
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Utility.Prism;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Module.EventHandlers
{
    public class UpdateActivityReqeustEventHandler : IPracticesEventHandler<UpdateActivityReqeustEventArgs>
    {
        private IInfrastructureActivitiesSet _activitiesSet;

        public UpdateActivityReqeustEventHandler(IInfrastructureActivitiesSet activitiesSet)
        {
            _activitiesSet = activitiesSet;
        }

        #region Члены IPracticesEventHandler<UpdateActivityReqeustEventArgs>

        public void Handle(UpdateActivityReqeustEventArgs parameter)
        {
            var list = new List<IUpdateActivity>();
            switch (parameter.RequestName)
            {
                case LANBEREL.Repository.Enums.UpdateRequestNames.AppVersion:
                    // The app update activity also takes a bool, passed here as false.
                    list.Add(_activitiesSet.GetAppUpdateActivity(parameter.UpdateMode, default(bool)));
                    break;
                case LANBEREL.Repository.Enums.UpdateRequestNames.TrustCertificatesCenters:
                    list.Add(_activitiesSet.GetUpdateTrustCertificatesCentersActivity(parameter.UpdateMode));
                    break;

                case LANBEREL.Repository.Enums.UpdateRequestNames.Dictionaries:
                    list.Add(_activitiesSet.GetUpdateDictionariesActivity(parameter.UpdateMode));
                    break;
            }

            // A request name outside the three cases adds nothing, since the list stays empty and
            // AddRange appends no items.
            parameter.UpdateActivities.AddRange(list);
        }

        #endregion
    }
}
