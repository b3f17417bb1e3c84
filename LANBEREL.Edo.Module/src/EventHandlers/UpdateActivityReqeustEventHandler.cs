/*
 * Answers an update request by adding the activity that matches the request name to the argument's
 * UpdateActivities list.
 */
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Repository.Activities;
using System.Collections.Generic;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Edo.Module.EventHandlers
{
	public class UpdateActivityReqeustEventHandler : IPracticesEventHandler<UpdateActivityReqeustEventArgs>
	{
		private IEdoActivitiesSet _activities;

		public UpdateActivityReqeustEventHandler(IEdoActivitiesSet activities)
		{
			_activities = activities;
		}


		public void Handle(UpdateActivityReqeustEventArgs parameter)
		{
			var activities = new List<IUpdateActivity>();
			// Each known name adds exactly one activity built with the requested mode. Any other
			// name adds nothing and leaves the list unchanged.
			switch (parameter.RequestName)
			{
				case UpdateRequestNames.UpdateContractorParties:
					activities.Add(_activities.GetUpdateContrPartiesActivity(parameter.UpdateMode));
					break;
				case UpdateRequestNames.UpdateEdoConnectionsSettings:
					activities.Add(_activities.GetUpdateConnectionSettingsActivity(parameter.UpdateMode));
					break;
				case UpdateRequestNames.UpdateSpecialOpeartorSettings:
					activities.Add(_activities.GetUpdateSpecopSettingsActivity(parameter.UpdateMode));
					break;
			}
			// Appends rather than replaces, so activities already in the list are kept.
			parameter.UpdateActivities.AddRange(activities);
		}
	}
}
