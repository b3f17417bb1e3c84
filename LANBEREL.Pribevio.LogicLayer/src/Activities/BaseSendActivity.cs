/*
 * Builds a SEDO PutMessage request around caller-supplied bytes, places it in a SOAP envelope,
 * signs it with the company's CEO certificate, encrypts it for a server certificate found by
 * thumbprint, posts it and returns the decrypted reply body. Subclasses reach their collaborators
 * through the protected fields set by the constructor and may override SignAndSend. Before
 * signing, the update client is asked to refresh a certificate, and any exception it throws ends
 * the send. A progress message is reported before each of the signing, encryption, sending and
 * decryption steps.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GostCryptography.Services;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DocumentObjectModel.Sedo;
using LANBEREL.Pribevio.LogicLayer.Properties;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Streams;
using TORDALOR.Crypto;
using TORDALOR.Utility.SOAP;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	public abstract class BaseSendActivity : Activity
	{
		protected readonly IConnection _connection;
		protected readonly IVariableResources _variableResources;
		protected readonly IGostCryptoService _gostCryptoService;
		protected readonly ISOAPWebRequestService _soapRequestService;
        protected readonly ISOAPFactory _soapFactory;
		protected readonly IPribevioSettingsService _settings;
		protected readonly IPribevioDalFacade _dalFacade;
		protected readonly IPribevioUoWService _uowService;
		protected readonly ILoggerFacade _logger;
		/// <summary>
		/// Maps a certificate thumbprint to a certificate; a null result stops SignAndSend with an
		/// exception.
		/// </summary>
		protected readonly Func<string, System.Security.Cryptography.X509Certificates.X509Certificate2> _findCertFunc;
		protected readonly ICryptStrategyFactory _cryptStrategyFactory;
		protected readonly IUpdateClientFactory _updatePribevioClientFactory;

        public BaseSendActivity( IConnection connection,
			IGostCryptoService gostCryptoService,
			ISOAPWebRequestService soapRequestService,
			ISOAPFactory soapFactory,
			IPribevioSettingsService settings,
			IPribevioDalFacade dalFacade,
			IPribevioUoWService uowService,
			ILoggerFacade logger,
			ICryptStrategyFactory cryptStrategyFactory,
			IUpdateClientFactory updatePribevioClientFactory,
			IVariableResources variableResources,
			Func<string, System.Security.Cryptography.X509Certificates.X509Certificate2> findCertFunc = null)
		{
			_connection = connection;
			_gostCryptoService = gostCryptoService;
            _soapFactory = soapFactory;
            _soapRequestService = soapRequestService;
			_settings = settings;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_logger = logger;
			_cryptStrategyFactory = cryptStrategyFactory;
			_updatePribevioClientFactory = updatePribevioClientFactory;
			_variableResources = variableResources;
			// When no lookup is injected, the default searches the certificate store by thumbprint
			// with two fixed flags.
			_findCertFunc = findCertFunc ?? ((thumb) => CertificateStore.GetCertificate(thumb, false, true));
		}

		/// <summary>
		/// Order matters: build the body, mark it with the Id it is signed under, sign, then
		/// encrypt, and decrypt the reply on return; the reply's Body is handed back.
		/// </summary>
		public virtual XmlNode SignAndSend(IProgressReport progress, byte[] content, string messageType)
		{
			// The content travels base64-encoded in the message element. The sender is identified
			// by the connection's registration number and by the product name and version from
			// resources, and the interaction type is asynchronous.
			var request = new PutMessageRequest
			{
				interactionType = interactionType.ASYNC,
				systemInfo = new SystemInfo
				{
					software = _variableResources.ProductName,
					softwareVersion = _variableResources.ProductVersion,
					specVersion = "1.12"
				},
				Item = _connection.RegNumber,
				messageType = messageType,
				message = Convert.ToBase64String(content)
			};
			
			XmlDocument xmlRequest;
			// The request is serialized into a temporary stream and reloaded with whitespace
			// preserved, so the imported and signed DOM keeps the serializer's exact text.
			using (var reqStream = StreamLocator.GetTempStream())
			{
				var serializer = new XmlSerializer(typeof(PutMessageRequest));
				serializer.Serialize(reqStream, request);
				reqStream.Position = 0;
				xmlRequest = new XmlDocument {PreserveWhitespace = true};
				xmlRequest.Load(reqStream);
			}
			
			var envelope = _soapFactory.CreateSoap();
			// The signature refers to the Body through this Id attribute in the WS-Security
			// utility namespace, and its value is passed to SignSoap below as the reference to
			// sign.
			var node = envelope.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];
			var attribute = envelope.CreateAttribute("Id", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
			attribute.Value = "body";
			node.Attributes.Append(attribute);
			// ImportNode is needed because the request element belongs to another XmlDocument, and
			// appending it directly would throw.
			node.AppendChild(envelope.ImportNode(xmlRequest.DocumentElement, true));
            
			_updatePribevioClientFactory.GetUpdateClient(UpdateMode.Update, progress).UpdateElnCert();

			progress.ReportProgress("Подпись запроса...");
			envelope = _gostCryptoService.SignSoap(envelope, new[] {new SignerInfo {
					// A company with no CEO certificate fails here with an exception that names
					// the company. The signer identifier is built from the registration number.
					Certificate =  _connection.Company.CeoCertificate ?? throw new Exception($"У компании {_connection.Company.TitleWithComment} не выбран сертификат"),
				    Identifier = $"http://eln.pribevio.ru/actor/recipient/{_connection.RegNumber}"}}, attribute.Value);
			
			progress.ReportProgress("Шифрование запроса...");
			// The server certificate's thumbprint is read from settings.
			var cert = _findCertFunc(_settings.GetSetting<string>("pribevio:PribevioElnServiceCertificateThumbprint"));
			if (cert == null)
			{
				throw new Exception("В хранилище не найден сертификат сервера ФСС");
			}
            // The same server certificate is passed twice, together with a constant-key strategy
            // for the GOST 2001 transport algorithm.
            envelope = _gostCryptoService.CryptSoap(envelope, cert, cert, _cryptStrategyFactory.GetConstKeyMethodStrategy("urn:ietf:params:xml:ns:cpxmlsec:algorithms:transport-gost2001"));

            progress.ReportProgress("Отправление запроса запроса...");
			// The endpoint comes from application settings and not from the connection, so every
			// connection posts to the same URL with the same SOAP action.
			var url = Settings.Default.SEDOServiceUrl;
            var response = _soapRequestService.SendSoapRequest(envelope, url, "http://www.pribevio.ru/integration/ws/gateway/sedo/PutMessage/v01");

			progress.ReportProgress("Расшифровка ответа...");
			response = _gostCryptoService.DecryptSoap(response);
			// Only the first Body element of the decrypted reply is returned, and the caller
			// parses its content.
			return response.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];
		}
	}
}
