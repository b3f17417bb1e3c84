/*
 * Demo-mode send, mail, СЭДО, update and migration activities. They accept constructor
 * dependencies and ignore them. Each InnerRun reports a fixed message to progress, if one is
 * given, and returns, so nothing is sent, received or written. The send activity reports an error
 * and leaves IsDocumentSendCorrect false. The update activities report zero updates, and the
 * company-level ones only remember the company passed to ForCompany.
 */
using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Pribevio.Module.ActivitiesDemo
{
    /// <summary>
    /// Demo mode has no fund gateway: a document is not sent, and the user is told so.
    /// </summary>
    public class ExpressSendDemoActivity : Activity, IDocumentSendActivity
    {
        private readonly IDocument _document;

        /// <summary>
        /// Only document is stored; the other dependencies are accepted and never used.
        /// </summary>
        public ExpressSendDemoActivity(IDocument document, IPribevioDalFacade dalFacade, IPribevioUoWService uowService, IDocumentExchangesFactory exchangeFactory,
            IExchangeStatusService statusService, IPribevioSettingsService settings, IPribevioReportingStatisticRepository reportingStatistic)
            : base("Отправка документа")
        {
            _document = document;
        }

        /// <summary>
        /// In this class a caller reading the flag after a run always sees false.
        /// </summary>
        public bool IsDocumentSendCorrect { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            // Set explicitly on each run, so repeated runs also end false.
            IsDocumentSendCorrect = false;
            // The failure is passed to progress as an error, not thrown. With a null progress the
            // run ends silently, and only IsDocumentSendCorrect shows the failure.
            progress?.ReportError(new InvalidOperationException("Отправка документов недоступна в демо-режиме."));
        }
    }

    /// <summary>
    /// Demo mode has no mail server: the background mail exchange finds nothing.
    /// </summary>
    public class MailBackgroundDemoActivity : Activity
    {
        /// <summary>
        /// All six parameters are ignored; the activity keeps no state.
        /// </summary>
        public MailBackgroundDemoActivity(IPribevioDalFacade dalFacade, IPribevioUoWService uowService, IPribevioSettingsService settings,
            IExchangeStatusService statusService, IEventAggregator eventAggregator, IPribevioReportingStatisticRepository reportingStatistic)
            : base("Обмен почтой")
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // With a null progress the ?. makes the run do nothing at all.
            progress?.ReportProgress("Новых сообщений нет");
        }
    }

    /// <summary>
    /// Demo mode receives no messages, so there is nothing to process.
    /// </summary>
    public class MailProcessAllDemoActivity : Activity
    {
        public MailProcessAllDemoActivity(IPribevioDalFacade dalFacade, IPribevioUoWService uowService, IExchangeStatusService statusService,
            IPribevioReportingStatisticRepository reportingStatistic)
            : base("Обработка сообщений")
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress?.ReportProgress("Сообщений для обработки нет");
        }
    }

    /// <summary>
    /// Company-level activity of the demo mode that has no server to talk to.
    /// </summary>
    public abstract class ForCompanyDemoActivity : Activity, IForCompanyActivity
    {
        protected ForCompanyDemoActivity(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Set only by ForCompany and null until it is called. The demo subclasses here never read
        /// it.
        /// </summary>
        public ICompany Company { get; private set; }

        /// <summary>
        /// A later call replaces the company, and a null company is stored as it is.
        /// </summary>
        public void ForCompany(ICompany company)
        {
            Company = company;
        }
    }

    public class MailReceiveAndSendDemoActivity : ForCompanyDemoActivity
    {
        /// <summary>
        /// isBackground and the other arguments are ignored, so background and foreground runs
        /// report the same message.
        /// </summary>
        public MailReceiveAndSendDemoActivity(IPribevioDalFacade dalFacade, IPribevioUoWService uowService, IPribevioSettingsService settings,
            IEventAggregator eventAggregator, IExchangeStatusService statusService, IPribevioReportingStatisticRepository reportingStatistic, bool isBackground)
            : base("Получение и отправка почты")
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress?.ReportProgress("Новых сообщений нет");
        }
    }

    public class GetSedoMessagesDemoActivity : ForCompanyDemoActivity
    {
        /// <summary>
        /// Takes no dependencies; the company arrives only through ForCompany.
        /// </summary>
        public GetSedoMessagesDemoActivity()
            : base("Получение сообщений СЭДО")
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress?.ReportProgress("Новых сообщений нет");
        }
    }

    /// <summary>
    /// Demo updates: there is no operator server in demo mode, so no update is found.
    /// </summary>
    public class UpdatePribevioCertificateDemoActivity : UpdateActivity
    {
        /// <summary>
        /// The display name is taken from RequestUpdateCert through StringValueAttribute, and the
        /// same request name is passed to the base, so the name and the request stay paired.
        /// </summary>
        public UpdatePribevioCertificateDemoActivity(UpdateMode mode)
            : base(LANBEREL.Utility.Reflection.StringValueAttribute.GetStringValueFrom(UpdateRequestNames.RequestUpdateCert), mode,
                UpdateActivityGroupName.Connection, UpdateRequestNames.RequestUpdateCert)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Reset to 0 on every run, so a total of updates gains nothing from this activity.
            UpdatesCount = 0;
            progress?.ReportProgress("Обновлений нет");
        }
    }

    public class UpdatePostServerDemoActivity : UpdateActivity
    {
        /// <summary>
        /// Same pattern as the certificate update, but under the connection-params group with the
        /// post-server request.
        /// </summary>
        public UpdatePostServerDemoActivity(UpdateMode mode)
            : base(LANBEREL.Utility.Reflection.StringValueAttribute.GetStringValueFrom(UpdateRequestNames.PostServerData), mode,
                UpdateActivityGroupName.ConnectionParams, UpdateRequestNames.PostServerData)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            UpdatesCount = 0;
            progress?.ReportProgress("Обновлений нет");
        }
    }

    /// <summary>
    /// Demo mode has no outside system to migrate from.
    /// </summary>
    public class PribevioExternalMigrationDemoActivity : Activity, IExternalMigrationActivity
    {
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// settings is not kept; only the logger is used.
        /// </summary>
        public PribevioExternalMigrationDemoActivity(ILoggerFacade logger, IApplicationSettingsService settings)
            : base("Перенос данных")
        {
            _logger = logger;
        }

        /// <summary>
        /// The credentials are discarded and never stored.
        /// </summary>
        public void SetSbisParams(string login, string password)
        {
        }

        public void SetCompany(ICompany company)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Unlike progress, the logger is called without ?., so a logger has to be supplied.
            // The message goes to the log at Info level and low priority, and then to progress.
            _logger.Log("Перенос данных недоступен в демо-режиме", Category.Info, Priority.Low);
            progress?.ReportProgress("Перенос данных недоступен в демо-режиме");
        }
    }
}
