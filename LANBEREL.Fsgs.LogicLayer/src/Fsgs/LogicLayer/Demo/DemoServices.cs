using System;
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Entities;
using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Fsgs.DAL.ImplementationDemo
{
    /// <summary>
    /// Unit of work service of the demo mode, fed with the demo factory.
    /// </summary>
    public class FsgsUoWDemoService : Implementation.FsgsUoWService
    {
        public FsgsUoWDemoService(IFsgsUoWFactory uowFactory) : base(uowFactory)
        {
        }
    }
}

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    /// <summary>
    /// Settings of the demo mode: the module's settings, with the same converters as the normal
    /// mode.
    /// </summary>
    public class FsgsSettingsDemoService : FsgsSettingsService
    {
        /// <summary>
        /// The converter map has a single entry, for settings stored as
        /// IEnumerable&lt;DayOfWeek&gt;; every other settings type is handled without a converter
        /// from this map.
        /// </summary>
        public FsgsSettingsDemoService(IInfrastructureUoWService dataService, IInfrastructureDalFacade facade)
            : base(dataService, facade, new Dictionary<Type, object> { { typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter() } })
        {
        }
    }
}

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Demo mode keeps all data on this computer: there is nothing to synchronize.
    /// </summary>
    public class FsgsSyncServiceDemo : IFsgsSyncService
    {
        public void CreateDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
        }

        /// <summary>
        /// Always false, so a caller that asks before syncing never goes on to call the empty fetch
        /// and send methods.
        /// </summary>
        public bool IsNeedSyncData(ICompany company)
        {
            return false;
        }

        /// <summary>
        /// confirmAction is never invoked, so the user is never asked to confirm anything.
        /// </summary>
        public void SetDataToServer(ICompany company, Action<string, Action, Action> confirmAction)
        {
        }

        public void GetDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
        }

        public void ReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
        }

        public void SendAndReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
        }

        public void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
        }

        public void SendExchange(IDocumentExchange exchange, IProgressReport progress, Func<bool> isHalted)
        {
        }

        public void GetConnectionFromServer(IConnection connection, IProgressReport progress, Action<object> showView)
        {
        }

        public void SetNewConnectionToServer(ICompany company, IConnection connection)
        {
        }

        /// <summary>
        /// Always true: with no server to check against, any connection may be saved.
        /// </summary>
        public bool IsSaveConnectionAllow(IConnection connection)
        {
            return true;
        }
    }
}

namespace LANBEREL.Fsgs.LogicLayer.Demo.IntermodularInteraction
{
    /// <summary>
    /// Demo mode sends nothing to the statistics channel: the hand-over reports that and fails.
    /// </summary>
    public class AccountingReportsInteraction : IInteractionAction
    {
        public string Description { get { return Text.AccountingReportsInteractionDescription; } }

        public bool Execute(IProgressReport progressReport, IParamsCatalog<IntermodularInteractionArgs> interactionArgs)
        {
            // The failure goes out through the progress report rather than as a thrown exception.
            // The false return tells the caller that the hand-over did not take place.
            progressReport.ReportError(new InvalidOperationException("Отправка отчетности недоступна в демо-режиме."));
            return false;
        }
    }
}
