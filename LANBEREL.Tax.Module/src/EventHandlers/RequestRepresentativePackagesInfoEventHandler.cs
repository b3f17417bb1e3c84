/*
 * Gets package counts for a representative company from the remote info service. It first
 * publishes an abonent-identifier request event and reads the identifier back from the same
 * payload. If an identifier came back, it opens an info-service proxy with the primary and
 * alternative host and port from tax settings and copies the counts into the argument. The paid
 * count is also saved as an application setting. Any failure is logged and reported through the
 * argument's error message instead of being thrown.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    internal class RequestRepresentativePackagesInfoEventHandler : IPracticesEventHandler<RequestRepresentativePackagesInfoArg>
    {
        private readonly IWcfFactory _wcfFactory;

        private readonly ITaxSettingsService _settings;
        private readonly IApplicationSettingsService _infrastructureSettings;
        private readonly ILoggerFacade _logger;

        private readonly IEventAggregator _eventAggregator;

        public RequestRepresentativePackagesInfoEventHandler(IWcfFactory wcfFactory, 
            ITaxSettingsService settings,
            IApplicationSettingsService infrastructureSettings,
            ILoggerFacade logger,
            IEventAggregator eventAggregator)
        {
            _wcfFactory = wcfFactory;
            _settings = settings;
            _infrastructureSettings = infrastructureSettings;
            _logger = logger;
            _eventAggregator = eventAggregator;
        }

        public void Handle(RequestRepresentativePackagesInfoArg arg)
        {
            try
            {
                var payload = new RequestSOSAbonentIdentifierEventArg(arg.RepresentativeCompany);
                _eventAggregator.GetEvent<RequestSOSAbonentIdentifierEvent>()
                    .Publish(payload);
                // The identifier is read right after Publish, so this relies on a subscriber
                // filling it in during that call; an empty or null identifier skips the service
                // call and leaves the counts unchanged.
                string sosAbonentIdentifier = payload.AbonentIdentifier;
                if (!string.IsNullOrEmpty(sosAbonentIdentifier))
                {
                    using (IWCFProxyHelper<InfoServiceClient, IInfoService> proxyHelper = _wcfFactory.CreateInfoServiceProxy(_settings.SosServerHost,
                        _settings.SosServerPort,
                        _settings.SosServerAlternativeHost,
                        _settings.SosServerAlternativePort))
                    {
                        RepresentativePackagesInfo packagesInfo = proxyHelper.Proxy.GetPackagesInfoForRepresentative(sosAbonentIdentifier);

                        // Sent packages are added to whatever the argument already holds, while
                        // paid packages replace it: with 3 already sent and the service reporting
                        // 5 sent and 2 paid, the argument ends with 8 sent and 2 paid.
                        arg.CountSendedPackages += packagesInfo.CountSendedPackages;
                        arg.CountPaidPackages = packagesInfo.CountPaidPackages;
                        _infrastructureSettings.SaveSetting("inf:PaidPackagesCount",
                            (long) packagesInfo.CountPaidPackages);
                    }
                }
            }
            catch (System.Exception ex)
            {
                _logger.Log($"Произошла ошибка при получении количества пакетов для УП: {ex.FullMessage()}", Category.Exception, Priority.Medium);
                arg.ErrorMessage = "Произошла ошибка при получении количества пакетов для УП";
            }
        }
    }
}
