/*
 * Handles a subscriber's joining to the reglament through the EDO server's WCF services. It checks
 * whether the reglament is already signed, fetches its text for display, signs and submits it once
 * the user agrees, and reads or updates the subscriber's share permission and responsible-person
 * fields. Each server call opens its own proxy from the settings service's endpoints. The two
 * query methods log failures and return false. JoinToReglament logs and rethrows, while
 * ChangeParams logs and swallows.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using System.Security.Cryptography;
using TORDALOR.Crypto;
using LANBEREL.EdoSyncServiceProxy;
using LANBEREL.EdoSyncServiceProxy.EdoSyncService;
using LANBEREL.InfoServiceProxy.EDOServiceReference;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Resources;


namespace LANBEREL.Edo.LogicLayer.Services
{
    public class EdoReglamentService : IEdoReglamentService
    {
        private IEdoSettingsService _settingsService;
        private IWcfFactory _wcfFactory;
        private readonly ILoggerFacade _logger;
        private readonly ICryptoService _cryptoService;

        public EdoReglamentService(IEdoSettingsService settingsService, IWcfFactory wcfFactory, ILoggerFacade logger, ICryptoService cryptoService)
        {
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            _logger = logger;
            _cryptoService = cryptoService;
        }

        /// <summary>
        /// Returns false for a null connection or a null identifier, and also when any exception
        /// occurs; the exception is logged, not thrown. The proxy is created before the null check,
        /// so a failure to connect is also reported as false.
        /// </summary>
        public bool IsJoinedToReglament(IConnection connection, X509Certificate2 cert)
        {
            try
            {
                using (var wrapper = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort))
                {
                    var wcf = wrapper.Proxy;
                    if ((connection == null) || (connection.AbonentIdentifier == null))
                        return false;
                    return wcf.IsJoinReglamentSigned(connection.AbonentIdentifier, cert.Thumbprint);
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return false;
            }
        }

        /// <summary>
        /// Flow: require a CEO certificate on the company, and report true at once if the server
        /// already holds a signature. Then check that the operator certificate is in the local
        /// store, download the reglament, and pass its text to displayReglamentAction with a
        /// callback that receives the user's decision. Reporting true early does not end the
        /// method: the download and display steps still run. Content is signed and sent only when
        /// the callback gets true.
        /// </summary>
        public void JoinToReglament(IConnection connection, Action<string, Action<bool>> displayReglamentAction, Action<bool> processJoinResultAction, X509Certificate2 cert)
        {
            try
            {
                if (connection.Company.CeoCertificate.IsNull())
                    throw new Exception("Установите сертификат руководителя");

                using (var eidServiceWrapper = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort))
                {
                    var wcf = eidServiceWrapper.Proxy;

                    if (wcf.IsJoinReglamentSigned(connection.AbonentIdentifier, cert.Thumbprint))
                        processJoinResultAction(true);
                }

                using (var infoProxyWrapper = _wcfFactory.CreateInfoServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort))
                {
                    var wcf = infoProxyWrapper.Proxy;
                    var postServerInfo = wcf.GetSelfPostServerInfo();

                    var postServerCert = new X509Certificate2(postServerInfo.CertificateData);
                    var prThumbprint = postServerCert.Thumbprint;
                    // The operator certificate from the server info must be found locally by
                    // thumbprint; the same thumbprint later opens the signing proxy.
                    if (_cryptoService.CertLocator.FindCert(prThumbprint).IsNull())
                        throw new Exception(string.Format(LANBEREL.Resources.Edo.Text.OperatorCertificateNotFound, prThumbprint));
                    
                    var email = postServerInfo.Email;
                    var edoHost = _settingsService.EDOServerHost;
                    var edoPort = _settingsService.EDOServerPort;

                    // Fetched through a separate EDO proxy on the same endpoints. A null result
                    // ends the method before anything is displayed.
                    byte[] reglamentContent = null;
                    using (var updServerWrapper = _wcfFactory.CreateEDOServiceProxy(edoHost, edoPort, _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort))
                    {
                        var wcfUpd = updServerWrapper.Proxy;
                        reglamentContent = wcfUpd.GetEDOReglamentToSign(connection.AbonentIdentifier, cert.Thumbprint);
                    }


                    if (reglamentContent.IsNull())
                        return;

	                // The callback captures reglamentContent, cert, the host, port and operator
	                // thumbprint, so it still has them if the display action invokes it later. The
	                // bytes are decoded as UTF-8 only for display.
	                displayReglamentAction(System.Text.Encoding.UTF8.GetString(reglamentContent), (bool joinResult) => 
                        {
                            try
                            {
                                _logger.Log("Регламент принят", Category.Info, Priority.Low);
                                // The decision is reported before signing, so
                                // processJoinResultAction sees true even if signing or upload then
                                // fails. Such a failure is logged and rethrown out of the
                                // callback.
                                processJoinResultAction(joinResult);
                                _logger.Log("joinResult = " + joinResult, Category.Info, Priority.Low);

                                if (joinResult)
                                {
                                    using (var msReglament = new MemoryStream(reglamentContent))
                                    {
                                        _logger.Log("Подпись регламента...", Category.Info, Priority.Low);
                                        // Signs the exact bytes received from the server, not the
                                        // decoded text.
                                        byte[] sign = _cryptoService.GetSign(msReglament, cert.Thumbprint);

                                        _logger.Log("Подклчюение к серверу...", Category.Info, Priority.Low);
                                        // This proxy uses only the primary host and port, and is
                                        // given the subscriber's and the operator's thumbprints.
                                        using (var wrapper = _wcfFactory.CreateAbonentRegServiceProxy(edoHost, edoPort, cert.Thumbprint, prThumbprint, false, LANBEREL.InfoServiceProxy.AbonentRegService.CERepEntityType.EDO))
                                        {
                                            var wcfSign = wrapper.Proxy;
                                            _logger.Log("Отправка регламента на сервер...", Category.Info, Priority.Low);
                                            wcfSign.SignEDOReglament(connection.AbonentIdentifier, sign);
                                            _logger.Log("Отправка завершена.", Category.Info, Priority.Low);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                                throw;
                            }
                        }
                    );
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                throw;
            }
        }

        /// <summary>
        /// The null-conditional access followed by "== true" turns a missing parameter set or a
        /// null AllowShare into false. Any exception also yields false after being logged.
        /// </summary>
        public bool IsAllowShare(IConnection connection)
        {
            try
            {
                using (var eidServiceWrapper = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort))
                {
                    var wcf = eidServiceWrapper.Proxy;
                    return wcf.GetParams(connection.AbonentIdentifier)?.AllowShare == true;
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return false;
            }
        }

        /// <summary>
        /// Sends nothing when the identifier is null or empty. Errors are logged and not rethrown,
        /// so the caller cannot tell whether the update reached the server.
        /// </summary>
        public void ChangeParams(IConnection connection, ICompany company, bool isAllowShare)
        {
            try 
            { 
                if(!string.IsNullOrEmpty(connection.AbonentIdentifier))
                { 
                     using (var eidServiceWrapper = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort))
                     { 
                        var wcf = eidServiceWrapper.Proxy;

                        // NullIfEmpty lets an empty connection value fall through to the company
                        // value, which a bare ?? would not. SignContent signs the UTF-8 bytes of
                        // the identifier with the CEO certificate thumbprint.
                        var parameters = new AbonentParamsDto
                        {
                            AbonentCode = connection.AbonentIdentifier,
                            AllowShare = isAllowShare,
                            // если в connection не заполнено, то из реквизитов компании
                            ResponsibleFirstName = connection.ResponsibleFirstName.NullIfEmpty() ?? company.FirstName,
                            ResponsibleLastName = connection.ResponsibleLastName.NullIfEmpty() ?? company.LastName,
                            ResponsiblePatronymic = connection.ResponsiblePatronymic.NullIfEmpty() ?? company.MiddleName,
                            SignContent = _cryptoService.GetSign(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(connection.AbonentIdentifier)), company.CeoCertificateThumbprint)
                        };
                        wcf.SetParams(parameters);
                    }
                }
            } 
            catch (Exception ex) 
            { 
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium); 
            } 
        }
    }
}
