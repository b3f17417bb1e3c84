/*
 * Runs the base mail processing over messages the caller passes in, instead of querying for them,
 * under the same connection lock and per-message handling.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using TORDALOR.Utility.Misc;
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.Activities
{
	public sealed class MailProcessDirectlyActivity : BaseMailProcessActivity
	{
		private IEnumerable<IMessage> _toProcessMessages;

		public MailProcessDirectlyActivity(
			ITaxUoWService uowService,
			 ITransportLayerFacade repositoryFacade,
			 ITaxDalFacade dalFacade,
			 IMailExchangeLockRepository mailLockService,
			 IConnection connection,
			 IEnumerable<IMessage> messagesToProcess,
			 ITaxReportingStatisticRepository reportingStatistic,
			 IEventAggregator eventAggregator,
			 IApplicationState appState,
			 ILoggerFacade logger)
			 : base(connection, repositoryFacade, mailLockService, uowService, dalFacade, reportingStatistic, eventAggregator, appState, logger)
		{
			// The sequence is kept as given and returned unchanged. A null sequence makes Count()
			// throw inside the base run's try, which reports, logs and rethrows after releasing
			// the lock.
			_toProcessMessages = messagesToProcess;
		}

		protected override IEnumerable<DAL.Entities.IMessage> GetMessagesToDispatch()
		{
			return _toProcessMessages;
		}
	}
}
