/*
 * Feeds the base mail processing with the messages stored for one connection, chosen by a single
 * flag set in the constructor. The messages are loaded with their content and archived content
 * before being handed back.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.UnitOfWork;
using TORDALOR.Utility.Misc;

namespace LANBEREL.Tax.LogicLayer.Activities
{
	internal sealed class MailProcessActivity : BaseMailProcessActivity
	{
		#region Private Fields

		/// <summary>
		/// Set once from the constructor and read only by GetMessagesToDispatch to choose the flag.
		/// </summary>
		private bool _reprocessFlag;
		bool _checkAll;
		private IConnection _connection;

		#endregion

		#region Ctor
		public MailProcessActivity(
			ITaxUoWService uowService,
			ITransportLayerFacade repositoryFacade,
			ITaxDalFacade dalFacade,
			IMailExchangeLockRepository mailLockService,
			IConnection connection,
			bool reprocess,
			bool checkAll,
			ITaxReportingStatisticRepository reportingStatistic,
			IEventAggregator eventAggregator,
			IApplicationState appState,
			ILoggerFacade logger)
			: base(connection, repositoryFacade, mailLockService, uowService, dalFacade, reportingStatistic, eventAggregator, appState, logger)
		{
			_reprocessFlag = reprocess;
			_checkAll = checkAll;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_connection = connection;
		}
		#endregion

		protected override IEnumerable<IMessage> GetMessagesToDispatch()
		{
			var flag = _reprocessFlag ? MessageFlags.ProcessError : MessageFlags.Received;//При переобработке выбираем ошибочные(ProcessError) иначе необработанные(Received)
			// The query is limited to this connection's identifier and to the chosen flag paired
			// with true.
			var specification = new TaxMessageQueryParam
			{
				RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() },
				WithFlags = new Tuple<MessageFlags, bool>(flag, true)
			};

			var conn = _dalFacade.Includes.MessageIncludes;
			// Content and archived content are both requested as includes of this one query.
			var inc = conn.IncludeContent.With(conn.IncludeArchivedContent);
			IEnumerable<IMessage> messages;

			using (var scope = _uowService.GetScope())
			{
				// ToList runs the query while the scope is still open, so the returned list no
				// longer needs the scope; the base class then reloads each message by identifier
				// in its own scope.
				messages = _dalFacade.Repositories.MessageRepository.Query(specification, inc).ToList();
			}

			return messages;
		}
	}
}
