/*
 * Adds this module's external migration activity, as returned by the activities set, to the list
 * the event carries, leaving entries already in the list in place.
 */
using System.Collections.Generic;

using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
	internal sealed class GetExternalMigrationActivitiesEventHandler : IPracticesEventHandler<List<IExternalMigrationActivity>>
	{
		private IFsgsActivitiesSet _activities;

		public GetExternalMigrationActivitiesEventHandler(IFsgsActivitiesSet activities)
		{
			_activities = activities;
		}

		public void Handle(List<IExternalMigrationActivity> arg)
		{
			arg.Add(_activities.GetExternalMigrationActivity());
		}
	}
}
