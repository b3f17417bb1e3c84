/*
 * Answers a request to refresh the lists of represented parties by adding the Pribevio
 * update-represented activity to the event. One activity is added for each handled event.
 */
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandling
{
    /// <summary>
    /// Обработчик запроса на обновление списков представителей
    /// </summary>
    public class UpdateRepresentedsOnServerHandler : IPracticesEventHandler<UpdateRepresentedActivityRequestEvent>
    {
        protected IPribevioActivitiesSet _pribevioActivities;

        public UpdateRepresentedsOnServerHandler(IPribevioActivitiesSet pribevioActivities)
        {
            _pribevioActivities = pribevioActivities;
        }

        public void Handle(UpdateRepresentedActivityRequestEvent updateEvent)
        {
            // Handle only passes on the activity and does not run it itself.
            updateEvent.AddActivity(_pribevioActivities.GetUpdateRepresentedActivity());
        }
    }
}
