using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Tax.LogicLayer.MailExchange
{
    /// <summary>
    /// Фабрика WCF клиентов почтовой службы: адреса основного и резервного серверов берутся из
    /// настроек модуля, отпечаток сертификата сервера - из общих настроек.
    /// </summary>
    public class MailClientFactory : IMailClientFactory
    {
        private readonly ITaxSettingsService _settingsService;
        private readonly IWcfFactory _wcfFactory;
        private readonly ICryptInfoFactory _cryptInfoFactory;

        public MailClientFactory(ITaxSettingsService settingsService, IWcfFactory wcfFactory, ICryptInfoFactory cryptInfoFactory)
        {
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            _cryptInfoFactory = cryptInfoFactory;
        }

        /// <summary>
        /// Резервный сервер подключается только для отправки через резервный канал и для
        /// отказоустойчивого режима; приём идёт через основной сервер.
        /// </summary>
        public IMailClient CreateWcfClient(IConnection connection, MailExchangeMode mode)
        {
            var useAlternative = mode != MailExchangeMode.Receive;
            return new WcfMailClient(
                connection,
                _settingsService.SosServerHost,
                _settingsService.SosServerPort,
                useAlternative ? _settingsService.SosServerAlternativeHost : null,
                useAlternative ? _settingsService.SosServerAlternativePort : (int?)null,
                _settingsService.GetSetting<string>(SettingsNames.SosServerThumbprint),
                _wcfFactory,
                _cryptInfoFactory);
        }
    }
}
