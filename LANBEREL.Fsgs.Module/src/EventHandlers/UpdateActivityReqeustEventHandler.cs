/*
 * Adds fsgs update activities to an update request according to the request name, passing the
 * request's update mode to each activity it creates.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    public class UpdateActivityReqeustEventHandler : IPracticesEventHandler<UpdateActivityReqeustEventArgs>
    {
        private IFsgsActivitiesSet _fsgsActivities;

        public UpdateActivityReqeustEventHandler(IFsgsActivitiesSet fsgsActivities)
        {
            _fsgsActivities = fsgsActivities;
        }

        public void Handle(UpdateActivityReqeustEventArgs parameter)
        {
            var activities = new List<IUpdateActivity>();
            switch (parameter.RequestName)
            {
                case UpdateRequestNames.MailServer:
                    activities.Add(_fsgsActivities.GetUpdatePostServerActivity(parameter.UpdateMode));
                    break;
                // A connections update adds two activities in this order: all connections first,
                // then department info.
                case UpdateRequestNames.Connections:
                    activities.Add(_fsgsActivities.GetUpdateAllConnectionsActivity(parameter.UpdateMode));
                    activities.Add(_fsgsActivities.GetUpdateDepartmentsInfoActivity(parameter.UpdateMode));
                    break;
                case UpdateRequestNames.Forms:
                    activities.Add(_fsgsActivities.GetUpdateFormsActivity(parameter.UpdateMode));
                    break;
            }
            // AddRange appends to the request's list, so any activities already in it are kept.
            parameter.UpdateActivities.AddRange(activities);
        }

    }
}
