using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.Module.ActivitiesDemo
{
    /// <summary>
    /// In demo mode there is no operator server: mail exchange finds nothing to receive or send.
    /// </summary>
    public sealed class MailBackgroundActivity : Activity
    {
        /// <summary>
        /// All dependencies are accepted and dropped; nothing is stored, so running this touches no
        /// data.
        /// </summary>
        public MailBackgroundActivity(IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IMailExchangeLockRepository mailLockService,
            IClientsRepository clientsRepository, IExchangeStatusService statusService, IFsgsSettingsService settingsService,
            IMessageHandleService messageHandleService, IEventAggregator eventAggregator, IFsgsReportingStatisticRepository reportingStatistic)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Reported as progress, not as an error: the background run simply finds nothing to
            // do.
            progress.ReportProgress(DemoText.NoServer);
        }
    }

    /// <summary>
    /// Receive-and-send of the demo mode: nothing to exchange without a server.
    /// </summary>
    public sealed class MailReceiveAndSendDemoActivity : ForCompanyActivity
    {
        public MailReceiveAndSendDemoActivity(IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IMailExchangeLockRepository mailLockService,
            IClientsRepository clientsRepository, IFsgsSettingsService settingsService, IEventAggregator eventAggregator,
            IFsgsReportingStatisticRepository reportingStatistic, IExchangeStatusService statusService, bool isBackground)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(DemoText.NoServer);
        }
    }

    /// <summary>
    /// A send of the demo mode: the document stays where it is and the send is reported as not done.
    /// </summary>
    public abstract class DemoSendActivity : Activity, IDocumentSendActivity
    {
        /// <summary>
        /// Only InnerRun sets this, and it always sets false, so a demo send is never reported as
        /// correct.
        /// </summary>
        public bool IsDocumentSendCorrect { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            IsDocumentSendCorrect = false;
            // Reported as an error, so the caller's progress view shows the send as failed. The
            // document is never packed or sent.
            progress.ReportError(new InvalidOperationException(DemoText.NoSend));
        }
    }

    /// <summary>
    /// Inherits the failing run from DemoSendActivity; the constructor ignores the document and
    /// connection.
    /// </summary>
    public sealed class ExpressStatisticalSendActivity : DemoSendActivity
    {
        public ExpressStatisticalSendActivity(IDocument document, IConnection connection, IExchangeCreationManager creationManager, IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService, IPackageService packageService, IMimeBuildService mimeBuildService, IClientsRepository clientsRepository,
            IExchangeStatusService statusService, IFsgsSettingsService settingsService, IMailExchangeLockRepository mailLockService,
            IFsgsReportingStatisticRepository reportingStatistic)
        {
        }
    }

    public sealed class ExpressLetterSendActivity : DemoSendActivity
    {
        public ExpressLetterSendActivity(IDocument document, string letterTheme, IConnection connection, IExchangeCreationManager creationManager,
            IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IPackageService packageService, IMimeBuildService mimeBuildService,
            IClientsRepository clientsRepository, IExchangeStatusService statusService, IFsgsSettingsService settingsService,
            IMailExchangeLockRepository mailLockService, IFsgsReportingStatisticRepository reportingStatistic)
        {
        }

        /// <summary>
        /// The overload that takes an existing exchange instead of a document and theme ends the
        /// same way: the send fails.
        /// </summary>
        public ExpressLetterSendActivity(IDocumentExchange exchange, IConnection connection, IExchangeCreationManager creationManager,
            IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IPackageService packageService, IMimeBuildService mimeBuildService,
            IClientsRepository clientsRepository, IExchangeStatusService statusService, IFsgsSettingsService settingsService,
            IMailExchangeLockRepository mailLockService, IFsgsReportingStatisticRepository reportingStatistic)
        {
        }
    }

    public sealed class ExpressAccountantSendActivity : DemoSendActivity
    {
        public ExpressAccountantSendActivity(IDocument document, IConnection connection, IExchangeCreationManager creationManager, IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService, IPackageService packageService, IMimeBuildService mimeBuildService, IClientsRepository clientsRepository,
            IExchangeStatusService statusService, IFsgsSettingsService settingsService, IMailExchangeLockRepository mailLockService,
            IFsgsReportingStatisticRepository reportingStatistic)
        {
        }
    }

    /// <summary>
    /// Updates of the demo mode: there is no update source, so none are found.
    /// </summary>
    public sealed class UpdateFormsDemoActivity : UpdateActivity
    {
        /// <summary>
        /// The string value of the request name becomes the activity's name, and the same request
        /// name is also passed on as its own argument.
        /// </summary>
        public UpdateFormsDemoActivity(UpdateMode mode)
            : base(UpdateRequestNames.UpdateFsgsForms.GetStringValueFrom(), mode, UpdateActivityGroupName.FsgsUpdateForms, UpdateRequestNames.UpdateFsgsForms)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(DemoText.NoServer);
        }
    }

    public sealed class UpdatePostServerDemoActivity : UpdateActivity
    {
        public UpdatePostServerDemoActivity(UpdateMode mode)
            : base(UpdateRequestNames.UpdatePostServer.GetStringValueFrom(), mode, UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.UpdatePostServer)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(DemoText.NoServer);
        }
    }

    public sealed class UpdateDepartmentsInfoDemoActivity : UpdateActivity
    {
        public UpdateDepartmentsInfoDemoActivity(UpdateMode mode)
            : base(UpdateRequestNames.UpdateDepartments.GetStringValueFrom(), mode, UpdateActivityGroupName.Dictionaries, UpdateRequestNames.UpdateDepartments)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(DemoText.NoServer);
        }
    }

    /// <summary>
    /// Migration of the demo mode: there is no migration server, nothing is migrated.
    /// </summary>
    public sealed class FsgsExternalMigrationDemoActivity : BaseExternalMigrationActivity
    {
        public FsgsExternalMigrationDemoActivity(ILoggerFacade logger, IFsgsSettingsService settings) : base(logger, settings)
        {
        }

        /// <summary>
        /// Migration overrides InnerExecute rather than InnerRun, and likewise only reports that
        /// there is no server.
        /// </summary>
        protected override void InnerExecute(IProgressReport progress)
        {
            progress.ReportProgress(DemoText.NoServer);
        }
    }

    /// <summary>
    /// Shared message texts, so every demo activity shows the same wording.
    /// </summary>
    internal static class DemoText
    {
        public const string NoServer = "ФСГС. Демо-режим: обмен с сервером не выполняется.";
        public const string NoSend = "Отправка отчетности недоступна в демо-режиме.";
    }
}
