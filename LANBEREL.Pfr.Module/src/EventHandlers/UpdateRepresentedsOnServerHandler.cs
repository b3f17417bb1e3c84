/*
 * Responds to an update-represented request by adding the activity from
 * GetUpdateRepresentedActivity to the event through AddActivity. It neither runs the activity nor
 * inspects the event.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    public class UpdateRepresentedsOnServerHandler : IPracticesEventHandler<UpdateRepresentedActivityRequestEvent>
    {
        protected IPfrActivitiesSet _pfrActivities;

        public UpdateRepresentedsOnServerHandler(IPfrActivitiesSet pfrActivities)
        {
            _pfrActivities = pfrActivities;
        }

        public void Handle(UpdateRepresentedActivityRequestEvent updateEvent)
        {
            updateEvent.AddActivity(_pfrActivities.GetUpdateRepresentedActivity());
        }
    }
}
