/*
 * Keeps an ordered list of updaters and applies each matching one to a reporting information
 * object. Update walks the updaters in registration order and calls Update only on those whose
 * CanUpdate accepts the object. Several updaters may therefore change the same object in turn,
 * each seeing the previous one's changes. The overload with a logger does the same while writing
 * info-level messages before the loop, for each updater, and after it.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;

using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate
{
	public class ReportingInfoUpdatersSet : IReportingInfoUpdatersSet
	{
		private List<IReportingInformationUpdater> _updaters;

		public ReportingInfoUpdatersSet()
		{
			_updaters = new List<IReportingInformationUpdater>();
		}

		public void Register(IReportingInformationUpdater updater)
		{
			// Registering the same updater twice makes it run twice per update.
			_updaters.Add(updater);
		}

		public void Update(IReportingInformation reportingInformation)
		{
			foreach (IReportingInformationUpdater updater in _updaters)
			{
				if (updater.CanUpdate(reportingInformation))
					updater.Update(reportingInformation);
			}
		}

		/// <summary>
		/// The null check on reportingInformation is logged for every updater before CanUpdate is
		/// asked. A null logger throws at the first Log call.
		/// </summary>
		public void Update(IReportingInformation reportingInformation, ILoggerFacade logger)
		{
			logger.Log("Заход в Update reportingInformation", Category.Info, Priority.Medium);
			foreach (IReportingInformationUpdater updater in _updaters)
			{
				logger.Log("Обновление reportingInformation", Category.Info, Priority.Medium);
				logger.Log(string.Format("reportingInformation == null? - {0}", reportingInformation == null), Category.Info, Priority.Medium);
				if (updater.CanUpdate(reportingInformation))
					updater.Update(reportingInformation);
			}

			logger.Log("Выход из Update reportingInformation", Category.Info, Priority.Medium);
		}
	}
}
