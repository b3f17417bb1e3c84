/*
 * Answers questions about counterparties by calling the EDO server's WCF services. Each call opens
 * a fresh proxy built from the primary and alternative host and port settings, and disposes it
 * when done. Before fetching subscriber settings by code, it checks the server certificate's
 * thumbprint against the configured value and hands that certificate to the installer. Other
 * methods either compare a counterparty's identifier with the prefix the server reports, or
 * forward the identifier to the server for a capability check. The letter-text and cancellation
 * checks treat a missing counterparty or identifier as permitted and do not contact the server.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy;
using LANBEREL.InfoServiceProxy.EDOServiceReference;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Services
{
    public class CounterAgentWcfService : ICounterAgentWcfService
    {
        private readonly IEdoSettingsService _settingsService;
        private readonly IWcfFactory _wcfFactory;
        private readonly ICertificateInstaller _certInstaller;

        public CounterAgentWcfService(IEdoSettingsService settingsService, IWcfFactory wcfFactory,
            ICertificateInstaller certInstaller)
        {
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            _certInstaller = certInstaller;
        }

        /// <summary>
        /// Needs the Edo:PostServerThumbprint setting and throws if it is absent. The thumbprint
        /// comparison runs before installation and before the settings request, so a mismatched
        /// certificate is neither installed nor followed by that request.
        /// </summary>
        public TORDALOR.Repository.EDO.AbonentSettingsDto GetSettingsFromServerByCode(string code)
        {
            var expectedThumbprint = _settingsService.GetSetting<string>("Edo:PostServerThumbprint");
            if (expectedThumbprint.IsNull())
                throw new Exception("Не установлен сертификат ЭДО в настройках");

            using (var infoProxyWrapper = _wcfFactory.CreateInfoServiceProxy(_settingsService.EDOServerHost,
                       _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost,
                       _settingsService.EDOServerAlternativePort))
            {
                var wcf = infoProxyWrapper.Proxy;
                PostServerInfo postServerInfo = wcf.GetSelfPostServerInfo();

                var cert = new X509Certificate2(postServerInfo.CertificateData);
                // The configured value may contain spaces, for example "AB 12 CD" becomes
                // "AB12CD". The case-insensitive comparison lets lower-case hex in the settings
                // match the upper-case hex that X509Certificate2.Thumbprint returns.
                if (!string.Equals(cert.Thumbprint, expectedThumbprint.Replace(" ", string.Empty).Trim(),
                        StringComparison.OrdinalIgnoreCase))
                    throw new Exception("Сертификат сервера ЭДО не совпадает с сертификатом, указанным в настройках");
                // Passes the certificate to the installer with the store name AddressBook, only
                // after it matched the configured thumbprint.
                _certInstaller.InstallToAll(cert, "AddressBook");

                var postCert = new X509Certificate2(postServerInfo.CertificateData);

                // The EDO service proxy is opened inside the info proxy's using block, so both
                // connections stay open while the settings are fetched.
                using (var wrapper = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost,
                           _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost,
                           _settingsService.EDOServerAlternativePort))
                {
                    return wrapper.Proxy.GetEDOAbonentSettingsByCode(code);
                }
            }
        }

        /// <summary>
        /// Returns false without any server call when the identifier is null or empty. Otherwise it
        /// fetches the subscriber prefix from the server and checks whether the identifier starts
        /// with it, ignoring case: prefix "ABN" and identifier "abn-123" gives true. Throws if the
        /// server reports no prefix.
        /// </summary>
        public bool IsInnerContractor(IContractingParty contractor)
        {
            if (string.IsNullOrEmpty(contractor.AbonentIdentifier))
                return false;
            using (var infoProxyWrapper = _wcfFactory.CreateInfoServiceProxy(_settingsService.EDOServerHost,
                       _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost,
                       _settingsService.EDOServerAlternativePort))
            {
                var wcf = infoProxyWrapper.Proxy;
                var postServerInfo = wcf.GetSelfPostServerInfo();

                var specopKeyword = postServerInfo.EDOSpecopIdentifier;
                if (string.IsNullOrEmpty(specopKeyword))
                    throw new Exception("На сервере не указан префикс абонентов ЭДО");

                return contractor.AbonentIdentifier.ToLower().StartsWith(specopKeyword.ToLower());
            }
        }

        /// <summary>
        /// A null counterparty or an empty identifier yields true without contacting the server;
        /// otherwise the server's answer is returned.
        /// </summary>
        public bool CanLetterText(IContractingParty contractor)
        {
            if ((contractor == null) || string.IsNullOrEmpty(contractor.AbonentIdentifier))
                return true;
            using (var wrapper = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost,
                       _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost,
                       _settingsService.EDOServerAlternativePort))
            {
                var wcf = wrapper.Proxy;
                return wcf.CanLetterText(contractor.AbonentIdentifier);
            }
        }

        /// <summary>
        /// Same guard as CanLetterText: no counterparty or identifier means true with no server
        /// call.
        /// </summary>
        public bool CanCancellation(IContractingParty contractor)
        {
            if ((contractor == null) || string.IsNullOrEmpty(contractor.AbonentIdentifier))
                return true;
            using (var wrapper = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost,
                       _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost,
                       _settingsService.EDOServerAlternativePort))
            {
                var wcf = wrapper.Proxy;
                return wcf.CanCancellation(contractor.AbonentIdentifier);
            }
        }

        /// <summary>
        /// Unlike the two checks above, this has no guard: the identifier is passed to the server
        /// as is, even when it is empty.
        /// </summary>
        public bool CanInvite(IContractingParty contractor)
        {
            using (var wrapper = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost,
                       _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost,
                       _settingsService.EDOServerAlternativePort))
            {
                var wcf = wrapper.Proxy;
                return wcf.NeedSendInviteToRoamingAbonent(contractor.AbonentIdentifier);
            }
        }
    }
}
