/*
 * Builds the client used for synchronization with the Pribevio sync service over WCF. Each
 * GetSyncClient call reads the server host and port from application settings. It hands
 * WCFSyncClient a function that creates the service proxy, along with the signing helper, the
 * caller's logger and certificate, the data-access services and the product version.
 */
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Repository;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
  public class WCFSynchronizationClientFactory: ISynchronizationClientFactory
  {
    private IPribevioUoWService _uowService;
    private IPribevioDalFacade _dalFacade;
    private IPribevioReportingStatisticRepository _reportingStatistic;
    private IApplicationSettingsService _settings;
    private IVariableResources _varRes;
    private IWcfFactory _wcfFactory;

    public WCFSynchronizationClientFactory(IPribevioUoWService uowService, IPribevioDalFacade dalFacade, IPribevioReportingStatisticRepository reportingStatistic, IApplicationSettingsService settings, IVariableResources varRes, IWcfFactory wcfFactory)
    {
      _uowService = uowService;
      _dalFacade = dalFacade;
      _reportingStatistic = reportingStatistic;
      _settings = settings;
      _varRes = varRes;
      _wcfFactory = wcfFactory;
    }

    public ISynchronizationClient GetSyncClient(ILoggerFacade logger, X509Certificate2 selfCertificate)
    {
      // The settings are read on every call, so a changed host or port takes effect for the next
      // client created.
      string host = _settings.GetSetting<string>("inf:SyncServerHost");
      int port = _settings.GetSetting<int>("inf:SyncServerPort");
      // The proxy is passed as a lambda capturing host and port, so WCFSyncClient can create
      // proxies when it needs them. System.Version throws if ProductVersion is not a valid version
      // string.
      return new WCFSyncClient(() => _wcfFactory.CreatePribevioSyncServiceProxy(host, port), Helper.SignUni, logger, selfCertificate, _uowService, _dalFacade, _reportingStatistic, new System.Version(_varRes.ProductVersion));
    }
  }
}
