/*
 * Contributes the PFR module's company-data removal activity to the collection carried by the
 * event, leaving existing entries in place.
 */
namespace LANBEREL.Pfr.Module.EventHandlers
{
    using System.Collections.Generic;
    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Pfr.LogicLayer.Activities;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Utility.Prism;

	/// <summary>
	/// Обработчик удаления компаний.
	/// </summary>
	internal sealed class RemoveCompanyEventHandler : IPracticesEventHandler<ICollection<IForCompanyActivity>>
	{
        private IPfrActivitiesSet _activitiesSet;        

		public RemoveCompanyEventHandler(IPfrActivitiesSet activitiesSet)
		{
            _activitiesSet = activitiesSet;
		}

		/// <summary>
		/// Обработка запроса активности удаления данных компании.
		/// </summary>
		/// <param name="arg">Список активностей</param>
		public void Handle(ICollection<IForCompanyActivity> arg)
		{			
            // Adds one activity from the activity set per call; the collection is not cleared
            // first.
            arg.Add(_activitiesSet.GetRemoveCompanyDataActivity());			
        }
	}
}
