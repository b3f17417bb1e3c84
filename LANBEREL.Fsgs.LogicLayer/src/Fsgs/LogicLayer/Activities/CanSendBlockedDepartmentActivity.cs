/*
 * Asks the remote info service about the department of the given connection and aborts the run
 * with an exception when the service reports that department as blocked. The service address comes
 * from settings. An alternative host and port from settings are also handed to the proxy factory.
 * A null reply is treated the same as "not blocked", so the activity then finishes without error.
 */
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.Interface.Utility;
using System;
using System.ServiceModel;
using LANBEREL.FsgsSyncServiceProxy;
using LANBEREL.InfoServiceProxy.InfoService;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    public sealed class CanSendBlockedDepartmentActivity : Activity
    {
        private readonly IConnection _connection;
        private readonly IWcfFactory _wcfFactory;
        private readonly IFsgsSettingsService _settings;
        private PFRInfo serverInfo;

        public CanSendBlockedDepartmentActivity(IWcfFactory wcfFactory, IFsgsSettingsService settings, IConnection connection)
        {
            _wcfFactory = wcfFactory;
            _settings = settings;
            _connection = connection;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            var host = _settings.GetSetting<string>("fsgs:FsgsServerHost");
            var port = _settings.GetSetting<int>("fsgs:FsgsServerPort");

            // The using block disposes the proxy helper even when the blocked check throws, so the
            // exception leaves no open client behind.
            using (var clientHelper = _wcfFactory.CreateInfoServiceProxy(host, port, _settings.ServerAlternativeHost, _settings.ServerAlternativePort)) {
                // The proxy is opened before the query.
                clientHelper.Proxy.Open();

                serverInfo = clientHelper.Proxy.GetFsgsInfo(_connection.Department.RegNumber);
                // Both conditions must hold to fail. A missing reply or Blocked = false lets the
                // activity complete normally.
                if (serverInfo != null && serverInfo.Blocked)
                {
                    throw new Exception(string.Format("ТОГС {0} заблокирован", _connection.Department.RegNumber));
                }
            }
        }
    }
}
