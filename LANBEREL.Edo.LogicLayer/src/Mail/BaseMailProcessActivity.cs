/*
 * Processes stored mail messages for one connection while holding the Edo mail exchange lock for
 * that connection. The two variants differ only in where the messages come from. InnerRun takes
 * the lock and asks the subclass for messages through GetMessagesToProcess. DispatchMessages then
 * hands each message to the packaging service, moves its statistic counter and records any failure
 * on the message itself. After each processed document, the contracting parties whose email
 * matches the sender are refreshed, at most once per abonent per run. MailProcessActivity loads
 * this connection's pending messages from the database, and MailReprocessActivity reorders a list
 * supplied by the caller using its MIME headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.FormInfrastructure.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Mail.MailLock;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Update;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using Text = LANBEREL.Resources.Infrastructure.Text;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    internal abstract class BaseMailProcessActivity : Activity
    {
        protected IMailExchangeLockRepository _mailExchangeLockService;
        protected IPackagingService _packagingService;
        protected IEdoDalFacade _dalFacade;
        protected IEdoUoWService _uowService;
        protected IEdoReportingStatisticRepository _reportingStatistic;
        protected IEdoSettingsService _settingsSvc;
        protected IWcfFactory _wcfFactory;
        private IInfrastructureUoWService _uowInfrastructureService;
        private IUpdateLockRepository _updateLockRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICounterAgentWcfService _contractorsService;
        /// <summary>
        /// Connection whose lock key is taken for the run; in MailProcessActivity its identifier
        /// also selects the messages.
        /// </summary>
        protected IConnection _connection;

        /// <summary>
        /// Called once per run while the lock is held. The result must be a fully built array,
        /// because its Length is read and it is indexed after the subclass's data scope has closed.
        /// </summary>
        protected abstract IMessage[] GetMessagesToProcess();
		
		public BaseMailProcessActivity(IConnection connection, IMailExchangeLockRepository mailLockSvc, IEdoDalFacade dalFacade, IEdoUoWService uowService, 
			IPackagingService packagingService, IEdoReportingStatisticRepository reportingStatistic, IEdoSettingsService settingsSvc, IWcfFactory wcfFactory, 
            IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, IEventAggregator eventAggregator, ICounterAgentWcfService contractorsService)
        {
            _connection = connection;
            _mailExchangeLockService = mailLockSvc;
			_packagingService = packagingService;
			_dalFacade = dalFacade;
            _uowService = uowService;
			_reportingStatistic = reportingStatistic;
			_settingsSvc = settingsSvc;
			_wcfFactory = wcfFactory;
            _uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;
            _eventAggregator = eventAggregator;
            _contractorsService = contractorsService;
        }

        protected override void InnerRun(IProgressReport progress)
        {
	        // MailActivity builds the same key type for the same module, so exchange and
	        // processing on one connection exclude each other.
	        var mailLockKey = ConnectionMailLockKey.Create(_connection);
			
            //захват блокировки с передачей прогресса
			//блокировку лочим на 2 минуты.
	        if (!_mailExchangeLockService.GraspLock(ModuleType.Edo, mailLockKey, 120))
	        {
		        // When the lock is held elsewhere the run ends with only a progress message;
		        // nothing is released, because the try block was never entered.
		        progress.ReportProgress(Text.ConnectionInUse);
		        return;
	        }
	        try
	        {
				IMessage[] toProcess = GetMessagesToProcess();
				progress.ReportProgress(string.Format(Text.CountMailToProcess, toProcess.Length));    
			
				progress.ReportProgress(Text.StartMailProcess);
			
				// The count and start messages are reported even for an empty list. In that case
				// EndMailProcess is not reported, but the finally block still releases the lock.
				if (toProcess.Length == 0)
					return;
			
				DispatchMessages(progress, toProcess, mailLockKey);
				progress.ReportProgress(Text.EndMailProcess);
			}
			finally
			{
				// Runs on every exit after a successful grasp, including halts and exceptions
				// escaping DispatchMessages.
				_mailExchangeLockService.ReleaseLock(ModuleType.Edo, mailLockKey);
			}
        }

        /// <summary>
        /// Refreshes contracting parties whose Email equals the message sender, skipping any whose
        /// AbonentIdentifier is already in updatedPartyIdentifiers. Returns false only when the
        /// update activity was halted; then the identifiers are not recorded, so a later message
        /// may try them again. Example: with list [A] and parties A and B found, only B is updated
        /// and the list becomes [A, B].
        /// </summary>
        private bool UpdateContractingParties(IMessage toDispatch, IProgressReport progress, List<string> updatedPartyIdentifiers)
        {
            IContractingParty[] parties = null;
			
			// The query is run and turned into an array inside the unit-of-work scope; the
			// exclusion filter then works on the in-memory array.
			using (_uowService.GetScope())
            {
                parties = _dalFacade.Repositories.ContractingPartyRepository.Query(
						new EdoContractorQueryParam { Email = toDispatch.FromMail }).ToArray();
            }
            parties = parties.Where(p => !updatedPartyIdentifiers.Contains(p.AbonentIdentifier)).ToArray();

            if (parties.Count() > 0)
            {
                //запускаем активность обновления контрагентов
                var updateActivity = new UpdateContrPartiesActivity(UpdateMode.Update, _settingsSvc, _dalFacade, _uowService, _wcfFactory,
                    _uowInfrastructureService, _updateLockRepository, _eventAggregator, _contractorsService, parties);
                // Runs synchronously on the same progress report, so its output appears in line
                // with the mail processing output.
                updateActivity.Run(progress);

                if (updateActivity.IsHalted)
                    return false;

                updatedPartyIdentifiers.AddRange(parties.Select(p => p.AbonentIdentifier));
            }
            return true;
        }

        /// <summary>
        /// Processes messages in array order and checks the halt flag before each one, so a halt
        /// stops before the next message and never interrupts the current one.
        /// updatedPartiesIdentifiers lives for the whole loop, which is what limits party refreshes
        /// to one per abonent per run.
        /// </summary>
        private void DispatchMessages(IProgressReport progress, IMessage[] to_dispatch, IMailExchangeLockKey mailLockKey)
        {
            List<string> updatedPartiesIdentifiers = new List<string>();
            for (int i = 0; i < to_dispatch.Length; i++)
            {
                if (base.IsHalted)
                    break;

                var cur = to_dispatch[i];
                try
                {
                    // The message leaves its current bucket before processing: Error if it failed
                    // before, NotProcessed otherwise. On failure the catch block adds it to Error,
                    // so a pending message that fails moves from NotProcessed to Error, and a
                    // failed message that fails again ends where it started.
                    if (cur.IsError)
                        _reportingStatistic.DecrementCounter(cur.Connection.Company, CounterType.Error);
                    else
                        _reportingStatistic.DecrementCounter(cur.Connection.Company, CounterType.NotProcessed);

                    // The callback is handed to the packaging service, which decides when it runs;
                    // it captures cur and the shared identifier list.
                    _packagingService.ProcessMessage(cur, () =>
                        {
                            //после каждого документа обновляем контрагентов
                            UpdateContractingParties(cur, progress, updatedPartiesIdentifiers);
                        });
                }
                catch (Exception ex)
                {
                    // The failure is stored on the message in its own committed scope: the
                    // exception text replaces BodyText, and the message is marked both processed
                    // and in error.
                    using (var scope = _uowService.GetScope())
                    {
                        cur.BodyText = ex.Message;
                        cur.IsProcessed = true;
                        cur.IsError = true;

                        _dalFacade.Repositories.MessageRepository.Save(cur);
                        scope.Commit();
                    }

                    _reportingStatistic.IncrementCounter(cur.Connection.Company, CounterType.Error);
                    // The error is reported and the loop goes on with the next message.
                    progress.ReportError(ex);
                }
                // Extends the lock after every message, successful or not, so a long batch keeps
                // the connection held; it uses the same 120 as the initial grasp.
                _mailExchangeLockService.ProlongLock(ModuleType.Edo, mailLockKey, 120);
            }
        }
    }

    internal class MailProcessActivity : BaseMailProcessActivity
    {
		public MailProcessActivity(IConnection connection, IMailExchangeLockRepository mailLockSvc, IEdoDalFacade dalFacade, IEdoUoWService uowService,
			IPackagingService packagingService, IEdoReportingStatisticRepository reportingStatistic, IEdoSettingsService settingsSvc, IWcfFactory wcfFactory, 
            IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, IEventAggregator eventAggregator, ICounterAgentWcfService contractorsService) :
            base(connection, mailLockSvc, dalFacade, uowService, packagingService, reportingStatistic, settingsSvc, wcfFactory, uowInfrastructureService, updateLockRepository, eventAggregator, contractorsService)
        {
        }
		
		/// <summary>
		/// Selects messages related to this connection's identifier that have ToProcess set,
		/// loading MIME and zip content eagerly so the packaging service can use them after the
		/// scope ends. ToArray runs the query before the scope is disposed.
		/// </summary>
		protected override IMessage[] GetMessagesToProcess()
		{
			using (_uowService.GetScope())
			{
				var repoMessage = _dalFacade.Repositories.MessageRepository;
				var queryParams = new EdoMessageQueryParam
				{
					RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() },
					ToProcess = true
				};

				var includes = _dalFacade.Includes.MessageIncludesSet.IncludeMimeContent.With(
                        _dalFacade.Includes.MessageIncludesSet.IncludeZipContent);

				return repoMessage.Query(queryParams, includes).ToArray();
			}
		}
    }

	internal class MailReprocessActivity : BaseMailProcessActivity
	{
        /// <summary>
        /// Caller-supplied messages; each needs MimeContent, which SortByReprocessPriority parses.
        /// </summary>
        IEnumerable<IMessage> _toReprocessMessages;
		
        public MailReprocessActivity(IEnumerable<IMessage> messagesToReprocess, IConnection connection, IMailExchangeLockRepository mailLockSvc, IEdoDalFacade dalFacade, IEdoUoWService uowService,
			IPackagingService packagingService, IEdoReportingStatisticRepository reportingStatistic, IEdoSettingsService settingsSvc, IWcfFactory wcfFactory, 
            IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, IEventAggregator eventAggregator, ICounterAgentWcfService contractorsService) :
			base(connection, mailLockSvc, dalFacade, uowService, packagingService, reportingStatistic, settingsSvc, wcfFactory, uowInfrastructureService, updateLockRepository, eventAggregator, contractorsService)
		{
            _toReprocessMessages = messagesToReprocess;
		}
		
		protected override IMessage[] GetMessagesToProcess()
		{
			using (_uowService.GetReadonlyScope())
			{
				// ToArray drains the lazy iterator while the read-only scope is open, so all
				// parsing and grouping happen inside it.
				return SortByReprocessPriority().ToArray();
			}
		}

        /// <summary>
        /// Groups messages by the XMessageID of their parsed MIME content, and orders each group by
        /// XTypeInfo read as a number, ascending and stable. Groups keep the order of their first
        /// message. Example: A (id 1, type 2), B (id 2, type 1) and C (id 1, type 1) give groups
        /// [A, C] and [B], and the output is C, A, B.
        /// </summary>
        private IEnumerable<IMessage> SortByReprocessPriority()
        {
            var grouped =
                from pair in from m in _toReprocessMessages
                                select new KeyValuePair<IMessage, TORDALOR.Net.MIME.Mime>(m, TORDALOR.Net.MIME.Mime.Parse(m.MimeContent))
                    group pair by pair.Value.MainEntity.XMessageID
                    into @group
                    select @group.ToList();

            //сортируем документы внутри каждой группы по типу
            foreach (var group in grouped)
            {
                foreach (var pair in from pair in @group orderby ToInt(pair.Value.MainEntity.XTypeInfo) select pair)
                {
                    yield return pair.Key;
                }
            }
        }

        /// <summary>
        /// TryParse stores 0 in result when parsing fails, so a missing or non-numeric type yields
        /// 0. For example, "3" gives 3 and "x" gives 0, which sorts ahead of any positive type.
        /// </summary>
        private int ToInt(string str)
        {
            int result = -1;
            int.TryParse(str, out result);
            return result;
        }
	}
}
