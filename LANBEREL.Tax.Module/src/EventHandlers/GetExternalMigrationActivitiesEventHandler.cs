using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Adds the tax migration activity to the list of import activities asked for.
    /// </summary>
    internal sealed class GetExternalMigrationActivitiesEventHandler : IPracticesEventHandler<List<IExternalMigrationActivity>>
    {
        private readonly ITaxActivitiesSet _activities;

        public GetExternalMigrationActivitiesEventHandler(ITaxActivitiesSet activities)
        {
            _activities = activities;
        }

        public void Handle(List<IExternalMigrationActivity> arg)
        {
            arg.Add(_activities.GetExternalMigrationActivity());
        }
    }
}
