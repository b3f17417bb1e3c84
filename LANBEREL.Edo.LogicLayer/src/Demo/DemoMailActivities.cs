using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Mail;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Edo.LogicLayer.Demo.Activities
{
    /// <summary>
    /// Demo mode has no mail server: the check finds no new mail.
    /// </summary>
    public class CheckMailDemoActivity : Activity, ICheckNewMailActivity
    {
        protected readonly IConnection _connection;
        protected readonly IEdoDalFacade _dalFacade;
        protected readonly IEdoUoWService _uowService;

        public CheckMailDemoActivity(IConnection connection, IEdoDalFacade dalFacade, IEdoUoWService uowService)
        {
            _connection = connection;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        /// <summary>
        /// Derived from NewMessagesCount, so it is false both before the first run and after any
        /// run, because InnerRun always sets the count to zero.
        /// </summary>
        public bool HaveNewMessages
        {
            get { return NewMessagesCount > 0; }
        }

        public int NewMessagesCount { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            NewMessagesCount = 0;
            progress?.ReportProgress("Новых сообщений нет");
        }
    }

    /// <summary>
    /// Runs the added demo mail activities one after another until one is halted.
    /// </summary>
    public class CompositeMailDemoActivity : Activity
    {
        /// <summary>
        /// Children run in the order AddActivity was called; duplicates are kept, so an activity
        /// added twice runs twice.
        /// </summary>
        private readonly List<IActivity> _activities = new List<IActivity>();
        private readonly IConnection _connection;
        private readonly IMailExchangeLockRepository _mailLockService;

        public CompositeMailDemoActivity(IConnection connection, IMailExchangeLockRepository mailLockService, MailExchangeMode mode)
        {
            _connection = connection;
            _mailLockService = mailLockService;
            Mode = mode;
        }

        public MailExchangeMode Mode { get; private set; }

        public IEnumerable<IActivity> Activities
        {
            get { return _activities; }
        }

        public void AddActivity(IActivity activity)
        {
            _activities.Add(activity);
        }

        /// <summary>
        /// The halt flag is checked before each child starts, so after a halt the remaining
        /// children are skipped, while a child that is already running is reached only through Halt
        /// below. An empty list does nothing.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            foreach (var activity in _activities)
            {
                if (IsHalted)
                    break;
                activity.Run(progress);
            }
        }

        /// <summary>
        /// Halts the composite first, so the loop stops before the next child, then forwards the
        /// halt to every child, including ones that have already finished or have not started.
        /// </summary>
        public override void Halt()
        {
            base.Halt();
            foreach (var activity in _activities)
                activity.Halt();
        }
    }

    /// <summary>
    /// Demo sending: the messages of the connection that are ready to send count as sent.
    /// </summary>
    public class MailSendDemoActivity : Activity
    {
        protected readonly IConnection _connection;
        protected readonly IEdoDalFacade _dalFacade;
        protected readonly IEdoUoWService _uowService;
        protected readonly IEdoReportingStatisticRepository _reportingStatistic;

        public MailSendDemoActivity(IConnection connection, IEdoDalFacade dalFacade, IEdoUoWService uowService, IEdoReportingStatisticRepository reportingStatistic)
        {
            _connection = connection;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
        }

        public int SentMessagesCount { get; private set; }

        /// <summary>
        /// Each ready-to-send message of this connection is marked as processed and counted as
        /// sent. For example, three ready messages give three saves, one commit and a
        /// SentMessagesCount of 3, while no ready messages give a commit with no saves and a count
        /// of 0.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            using (var scope = _uowService.GetScope())
            {
                // ToList materializes the query before the loop, so saving messages cannot change
                // the sequence being iterated. The identifier is turned into a string because the
                // filter takes a list of strings.
                var messages = _dalFacade.Repositories.MessageRepository
                    .Query(new EdoMessageQueryParam
                    {
                        GetReadyToSend = true,
                        RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() }
                    })
                    .ToList();
                foreach (var message in messages)
                {
                    message.IsProcessed = true;
                    _dalFacade.Repositories.MessageRepository.Save(message);
                }
                scope.Commit();
                // Set only after Commit returns; if a save or the commit throws, the count keeps
                // its value from the previous run.
                SentMessagesCount = messages.Count;
            }
            progress?.ReportProgress(string.Format("Отправлено сообщений: {0}", SentMessagesCount));
        }
    }

    /// <summary>
    /// Demo receiving: no server, so nothing arrives.
    /// </summary>
    public class MailReceiveDemoActivity : Activity
    {
        protected readonly IConnection _connection;

        public MailReceiveDemoActivity(IConnection connection, IEdoDalFacade dalFacade, IEdoUoWService uowService,
            IDocExFactory exchangesFactory, ISerializationService serializationService,
            IEdoReportingStatisticRepository reportingStatistic, IEventAggregator eventAggregator,
            IUpdateDemoTransactionService<IDocument, IConnection> updaterTransactionService)
        {
            _connection = connection;
        }

        public int ReceivedMessagesCount { get; private set; }

        /// <summary>
        /// Always reports zero received messages, whatever the connection holds.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            ReceivedMessagesCount = 0;
            progress?.ReportProgress("Новых сообщений нет");
        }
    }

    /// <summary>
    /// Demo processing of received mail: nothing is received in demo mode, so nothing waits.
    /// </summary>
    public class MailProcessDemoActivity : Activity
    {
        protected readonly IConnection _connection;

        public MailProcessDemoActivity(IConnection connection, IEdoDalFacade dalFacade, IEdoUoWService uowService, IEdoReportingStatisticRepository reportingStatistic)
        {
            _connection = connection;
        }

        /// <summary>
        /// Only reports progress; no message is read or changed.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            progress?.ReportProgress("Сообщения обработаны");
        }
    }

    /// <summary>
    /// Base of the demo activities run for every EDO connection of a company.
    /// </summary>
    public abstract class ForCompanyMailDemoActivity : Activity, LANBEREL.Infrastructure.Interface.IForCompanyActivity
    {
        protected readonly IEdoDalFacade _dalFacade;
        protected readonly IEdoUoWService _uowService;
        /// <summary>
        /// Null until ForCompany is called. It is not readonly because it is set after
        /// construction.
        /// </summary>
        protected ICompany _company;

        protected ForCompanyMailDemoActivity(IEdoDalFacade dalFacade, IEdoUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        /// <summary>
        /// Call this before Run to limit the work to one company; otherwise every available
        /// connection of every company is processed.
        /// </summary>
        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            List<IConnection> connections;
            // Connections are loaded and the read-only scope is closed before any child runs, so
            // each child opens its own scope only after this one has ended.
            using (_uowService.GetReadonlyScope())
            {
                // Only connections flagged as available are taken, and the company filter is added
                // only when a company was given.
                var query = new EdoConnectionQueryParam { IsAvailable = true };
                if (_company != null)
                    query.CompanyIdentifiers = new[] { _company.Identifier };
                connections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();
            }
            foreach (var connection in connections)
            {
                // Checked between connections: a halt lets the current child finish its Run and
                // skips the connections that remain.
                if (IsHalted)
                    break;
                // A new child is built for each connection and run at once with the same progress,
                // so any counts stay in each child and are not summed here.
                CreateActivity(connection).Run(progress);
            }
        }

        /// <summary>
        /// Subclasses choose which per-connection demo activity to run; it is called once for each
        /// available connection.
        /// </summary>
        protected abstract IActivity CreateActivity(IConnection connection);
    }

    public class SendAllMailDemoActivity : ForCompanyMailDemoActivity
    {
        private readonly IEdoReportingStatisticRepository _reportingStatistic;

        public SendAllMailDemoActivity(IEdoDalFacade dalFacade, IEdoUoWService uowService, IEdoReportingStatisticRepository reportingStatistic)
            : base(dalFacade, uowService)
        {
            _reportingStatistic = reportingStatistic;
        }

        /// <summary>
        /// Each connection gets its own MailSendDemoActivity, which shares this facade, scope
        /// service and statistic repository.
        /// </summary>
        protected override IActivity CreateActivity(IConnection connection)
        {
            return new MailSendDemoActivity(connection, _dalFacade, _uowService, _reportingStatistic);
        }
    }

    public class ProcessAllMailDemoActivity : ForCompanyMailDemoActivity
    {
        private readonly IEdoReportingStatisticRepository _reportingStatistic;

        public ProcessAllMailDemoActivity(IEdoDalFacade dalFacade, IEdoUoWService uowService, IEdoReportingStatisticRepository reportingStatistic)
            : base(dalFacade, uowService)
        {
            _reportingStatistic = reportingStatistic;
        }

        protected override IActivity CreateActivity(IConnection connection)
        {
            return new MailProcessDemoActivity(connection, _dalFacade, _uowService, _reportingStatistic);
        }
    }

    public class ReceiveAllMailDemoActivity : ForCompanyMailDemoActivity, IMailReceiveForCompanyActivity
    {
        public ReceiveAllMailDemoActivity(IEdoDalFacade dalFacade, IEdoUoWService uowService,
            IDocExFactory exchangesFactory, ISerializationService serializationService,
            IEdoReportingStatisticRepository reportingStatistic, IEventAggregator eventAggregator,
            IUpdateDemoTransactionService<IDocument, IConnection> updaterTransactionService)
            : base(dalFacade, uowService)
        {
        }

        /// <summary>
        /// Fixed at zero, matching the per-connection receive activity, which never receives
        /// anything; the children's counts are not read.
        /// </summary>
        public int ReceivedMessagesCount
        {
            get { return 0; }
        }

        public int NotReceivedMessagesCount
        {
            get { return 0; }
        }

        protected override IActivity CreateActivity(IConnection connection)
        {
            return new MailReceiveDemoActivity(connection, _dalFacade, _uowService, null, null, null, null, null);
        }
    }
}
