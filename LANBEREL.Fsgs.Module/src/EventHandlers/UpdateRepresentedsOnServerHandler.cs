/*
 * Answers a request to update represented companies by adding the single fsgs activity for that
 * update to the event.
 */
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    public class UpdateRepresentedsOnServerHandler : IPracticesEventHandler<UpdateRepresentedActivityRequestEvent>
    {
        protected IFsgsActivitiesSet _fsgsActivities;

        public UpdateRepresentedsOnServerHandler(IFsgsActivitiesSet fsgsActivities)
        {
            _fsgsActivities = fsgsActivities;
        }

        public void Handle(UpdateRepresentedActivityRequestEvent updateEvent)
        {
            updateEvent.AddActivity(_fsgsActivities.GetUpdateRepresentedActivity());
        }
    }
}
