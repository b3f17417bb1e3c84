namespace LANBEREL.Edo.LogicLayer.Mail
{
    using System.Security.Cryptography.X509Certificates;

    using LANBEREL.Edo.LogicLayer.Services;
    using LANBEREL.Edo.Repository.Enums;
    using LANBEREL.Infrastructure.Interface.Utility;
    using LANBEREL.Utility.Crypto;

    /// <summary>
    /// Фабрика для создания подключения к обменику
    /// </summary>
    public class MailClientFactory : IMailClientFactory
    {
        private readonly IEdoSettingsService _settingsService;
        private readonly IWcfFactory _wcfFactory;
        private readonly ICryptInfoFactory _cryptInfoFactory;

        /// <summary>
        /// Dependencies are not null-checked here. They are passed on to each WcfClient.
        /// </summary>
        public MailClientFactory(IEdoSettingsService settingsService, IWcfFactory wcfFactory, ICryptInfoFactory cryptInfoFactory)
        {
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            _cryptInfoFactory = cryptInfoFactory;
        }

        /// <summary>
        /// Возвращает подключение к обмнику для работы по указанному протоколу
        /// </summary>
        /// <param name="mode">Режим работы</param>
        /// <param name="host">Хост</param>
        /// <param name="port">Порт</param>
        /// <param name="email">Адрес компании в обменнике</param>
        /// <param name="clientCert">Сертификат клиента, с которого происходит подключение</param>
        /// <returns>Клиент обменника</returns>
        public IMailClient GetClient(MailExchangeMode mode, string host, int port, string alternativeHost, int? alternativePort, string email, X509Certificate2 clientCert)
        {
            return new WcfClient(mode, host, port, alternativeHost, alternativePort, email, clientCert, _settingsService,
                _wcfFactory, _cryptInfoFactory);
        }
    }
}
