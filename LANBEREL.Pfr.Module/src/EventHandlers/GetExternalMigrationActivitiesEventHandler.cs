namespace LANBEREL.Pfr.Module.EventHandlers
{
    using System.Collections.Generic;
    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Pfr.LogicLayer.Activities;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Utility.Prism;

	/// <summary>
	/// Обработчик события, которое запрашивает список активностей по запросу (для импорта), также вызывается в мэйн-меню
	/// </summary>
	internal sealed class GetExternalMigrationActivitiesEventHandler : IPracticesEventHandler<List<IExternalMigrationActivity>>
	{
        private IPfrActivitiesSet _activities;        

		public GetExternalMigrationActivitiesEventHandler(IPfrActivitiesSet activities)
		{
            _activities = activities;
		}

		/// <summary>
		/// Обработка события, которое запрашивает список доступных в данный момент активностей
		/// </summary>
		public void Handle(List<IExternalMigrationActivity> arg)
        {
            // Adds exactly one migration activity per call; repeated events add it again, as the
            // list is not checked for duplicates.
            arg.Add(_activities.GetExternalMigrationActivity());            
		}
	}
}
