/*
 * Adds the remove-company-data activity returned by the activities set to the collection the event
 * carries, so that whoever raised it also receives this module's activity.
 */
using System.Collections.Generic;

using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
	internal sealed class RemoveCompanyEventHandler : IPracticesEventHandler<ICollection<IForCompanyActivity>>
	{
		private IFsgsActivitiesSet _activitiesSet;

		public RemoveCompanyEventHandler(IFsgsActivitiesSet activitiesSet)
		{
			_activitiesSet = activitiesSet;
		}

		public void Handle(ICollection<IForCompanyActivity> arg)
		{
			arg.Add(_activitiesSet.GetRemoveCompanyDataActivity());
		}
	}
}
