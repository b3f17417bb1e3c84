/*
 * Adds to a representative company's sent-package count the number that the PFR info service
 * reports for it. Handle first publishes a nested event to obtain the company's SOS abonent
 * identifier. When one comes back, it opens an info-service proxy on the configured main and
 * alternative hosts and makes one call. Any exception is logged and turned into an error message
 * on the argument instead of propagating.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Utility.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Utility.Misc;
using System;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    using LANBEREL.InfoServiceProxy.InfoService;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.Extensions.Exceptions;

    /// <summary>
    /// Обработчик события RequestRepresentativePackagesInfoEvent
    /// </summary>
    internal class RequestRepresentativePackagesInfoEventHandler : IPracticesEventHandler<RequestRepresentativePackagesInfoArg>
    {
        /// <summary>
        /// Создает новый класс RequestRepresentativePackagesInfoEventHandler
        /// </summary>
        public RequestRepresentativePackagesInfoEventHandler(
            IWcfFactory wcfFactory, 
            IPfrSettingsService settings, 
            ILoggerFacade logger,
            IEventAggregator eventAggregator)
        {
            _wcfFactory = wcfFactory;
            _settings = settings;
            _logger = logger;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Фабрика WCF-клиентов
        /// </summary>
        private readonly IWcfFactory _wcfFactory;
        
        /// <summary>
        /// Настройки
        /// </summary>
        private readonly IPfrSettingsService _settings;
        
        /// <summary>
        /// Журналирование
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Агрегатор событий
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        
        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="arg">Параметр события</param>
        public void Handle(RequestRepresentativePackagesInfoArg arg)
        {
            try
            {
                var request = new RequestSOSAbonentIdentifierEventArg(arg.RepresentativeCompany);
                // The abonent identifier is read back from the request object after Publish
                // returns. If no subscriber filled it in, the service is not called.
                _eventAggregator.GetEvent<RequestSOSAbonentIdentifierEvent>().Publish(request);

                string abonnentId = request.AbonentIdentifier;
                // Without an identifier the count stays unchanged, and no error message is set.
                if (!string.IsNullOrEmpty(abonnentId))
                {
                    // The using block disposes the proxy wrapper after the single call, whether or
                    // not the call throws.
                    using (IWCFProxyHelper<InfoServiceClient, IInfoService> wrapper =
                        _wcfFactory.CreateInfoServiceProxy(_settings.PfrServerHost, _settings.PfrServerPort,
                        _settings.PfrServerAlternativeHost, _settings.PfrServerAlternativePort))
                    {
                        int result = wrapper.Proxy.GetSendedPackagesCountForRepresentative(abonnentId);
                        // The result is added rather than assigned, so a count already on the
                        // argument is kept; for example 3 existing plus 5 returned gives 8.
                        arg.CountSendedPackages += result;
                    }
                }
            }
            catch (Exception ex)
            {
                  // The full exception text goes only to the log. The argument gets a fixed
                  // message, which tells callers that the count failed but not why.
                  _logger.Log($"Произошла ошибка при получении количества пакетов для УП: {ex.FullMessage()}", Category.Exception, Priority.Medium);
                  arg.ErrorMessage = "Произошла ошибка при получении количества пакетов для УП";
            }
        }
    }
}
