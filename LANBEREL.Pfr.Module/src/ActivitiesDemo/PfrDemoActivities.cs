/*
 * Demo-mode versions of the PFR module activities that do no server exchange: each run only
 * reports the shared NoServer message to the progress report. The constructors take the same
 * arguments as the real activities but ignore them, and the update-check members return fixed
 * answers.
 */
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Reflection;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.UpdateServiceProxy.Common;

namespace LANBEREL.Pfr.Module.ActivitiesDemo
{
    /// <summary>
    /// Demo-mode activities of the PFR module: no exchange with a server takes place.
    /// </summary>
    public sealed class MailReceiveAndSendDemoActivity : ForCompanyActivity
    {
        /// <summary>
        /// All arguments are ignored, and the activity keeps no state.
        /// </summary>
        public MailReceiveAndSendDemoActivity(IPfrDalFacade dalFacade, IPfrUoWService uowService, IPfrSettingsService settingsService,
            IEventAggregator eventAggregator, IPfrActivitiesSet activitiesSet, bool isBackground)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(PfrDemoText.NoServer);
        }
    }

    public sealed class CheckXmlUpdateDemoActivity : Activity, IPfrCheckXmlUpdateActivity
    {
        public CheckXmlUpdateDemoActivity(UpdateMode mode)
        {
        }

        /// <summary>
        /// These are fixed answers: the check file is reported as present and updating as off.
        /// </summary>
        public bool IsExistCheckXml { get { return true; } }

        public bool UpdateIsOn { get { return false; } }

        /// <summary>
        /// Version and Runin give null, so callers must handle a null version and a null update
        /// info.
        /// </summary>
        public string Version { get { return null; } }

        public UpdateInfoEx Runin(IProgressReport progress)
        {
            return null;
        }

        public void Update(IProgressReport progress)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(PfrDemoText.NoServer);
        }
    }

    public sealed class UpdateCertificatesDemoActivity : UpdateActivity
    {
        /// <summary>
        /// The string value of the request name, taken via GetStringValueFrom, names the activity,
        /// and the enum itself is passed on to the base.
        /// </summary>
        public UpdateCertificatesDemoActivity(UpdateMode mode)
            : base(UpdateRequestNames.UpdatePfrDepartments.GetStringValueFrom(), mode, UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.UpdatePfrDepartments)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(PfrDemoText.NoServer);
        }
    }

    public sealed class UpdatePostServerSettingsDemoActivity : UpdateActivity
    {
        /// <summary>
        /// Built the same way as the certificates activity, but with the post service request name.
        /// </summary>
        public UpdatePostServerSettingsDemoActivity(UpdateMode mode)
            : base(UpdateRequestNames.UpdatePostService.GetStringValueFrom(), mode, UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.UpdatePostService)
        {
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(PfrDemoText.NoServer);
        }
    }

    public sealed class PfrExternalMigrationDemoActivity : BaseExternalMigrationActivity
    {
        public PfrExternalMigrationDemoActivity(ILoggerFacade logger, IApplicationSettingsService settings) : base(logger, settings)
        {
        }

        /// <summary>
        /// This base runs through InnerExecute rather than InnerRun, so the message is reported
        /// here.
        /// </summary>
        protected override void InnerExecute(IProgressReport progress)
        {
            progress.ReportProgress(PfrDemoText.NoServer);
        }
    }

    internal static class PfrDemoText
    {
        /// <summary>
        /// One message is shared by every demo activity in this file.
        /// </summary>
        public const string NoServer = "ПФР. Демо-режим: обмен с сервером не выполняется.";
    }
}
