/*
 * Sends a read confirmation for a received document. It finds the exchange that holds the document
 * and does nothing more if that exchange already has a ConfirmMessageRead transaction. Otherwise
 * it builds a ConfirmMessageReadRequestType naming the document's identifier, then signs and sends
 * it. If the service returns a uuid, the request is stored as a new document inside an outgoing
 * transaction. The serialized request sits in one temp stream that is first sent and then copied
 * into the stored document. The unit-of-work scope is committed only after the exchange is saved,
 * and exceptions are not caught here.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using GostCryptography.Services;
using TORDALOR.Utility.SOAP;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DocumentObjectModel.Sedo;
using LANBEREL.Pribevio.LogicLayer.Extensions;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    public class SendConfirmMessageReadActivity : BaseSendActivity
	{
        /// <summary>
        /// The received document being confirmed. Its Identifier is what the request names, and the
        /// document itself is what locates the exchange.
        /// </summary>
        private IDocument _document;

		public SendConfirmMessageReadActivity(IConnection connection,
			IDocument document,
			IGostCryptoService gostCryptoService,
			ISOAPWebRequestService soapRequestService,
			ISOAPFactory soapFactory,
			IPribevioSettingsService settings,
			IPribevioDalFacade dalFacade,
			IPribevioUoWService uowService,
			Microsoft.Practices.Prism.Logging.ILoggerFacade logger,
			ICryptStrategyFactory cryptStrategyFactory,
			IUpdateClientFactory updatePribevioClientFactory,
			IVariableResources variableResources,
            Func<string, System.Security.Cryptography.X509Certificates.X509Certificate2> findCertFunc = null)
			:base(connection, gostCryptoService, soapRequestService, soapFactory, settings, dalFacade, uowService, logger, cryptStrategyFactory, updatePribevioClientFactory, variableResources)
		{
            _document = document;
		}

		protected override void InnerRun(IProgressReport progress)
		{
            using (var scope = _uowService.GetScope())
            {

                // The exchange is looked up by the related document, and the first match is taken.
                var exchange = _dalFacade.Repositories.ExchangeRepository.Query(new PribevioExchangeQueryParam { ByRelatedDocument = _document }).FirstOrDefault();

                // Any existing ConfirmMessageRead transaction on the exchange, whatever its
                // status, ends the run with a progress message, so the confirmation is not sent a
                // second time.
                if (exchange.Transactions.Any(t => t.Type == TransactionType.ConfirmMessageRead))
                {
                    progress.ReportProgress("Подтверждение уже было отправлено...");
                    return;
                }

                progress.ReportProgress("Формирование запроса подтверждения прочтения извещения...");
                
                // The request carries a single uuid: the document's Identifier in Guid string
                // form.
                ConfirmMessageReadRequestType request = new ConfirmMessageReadRequestType()
                {
                    uuids = new string[] {_document.Identifier.ToString()}
                };

                using (var memory = StreamLocator.GetTempStream())
                {
                    new XmlSerializer(typeof(ConfirmMessageReadRequestType)).Serialize(memory, request);
                    // Rewound after serializing, so the bytes that are sent start at the beginning
                    // of the XML.
                    memory.Position = 0;
                
                    // Sent with the fixed code "6" rather than a code chosen by document type.
                    var response = (SedoUuidResponseType)
                        new XmlSerializer(typeof(SedoUuidResponseType))
                            .Deserialize(new StringReader(SignAndSend(progress, memory.ReadAllBytes(), "6").InnerXml));

                    var item = response.Items.FirstOrDefault();
                    if (item is SedoUuid)
                    {
                        // When the request is accepted, it is kept as a new
                        // ConfirmMessageReadRequest document, version "1.00", tied to this
                        // connection. Its Identifier is then replaced with the uuid the service
                        // returned.
                        IDocument confirmRequestDocument = _dalFacade.Repositories.DocumentRepository.CreateNew()
                            .SetTypeAndVersion(DocumentType.ConfirmMessageReadRequest, "1.00")
                            .ForConnection(_connection)
                            .CreationDate(DateTime.Now)
                            .Done();
                        confirmRequestDocument.Identifier = new Guid((item as SedoUuid).uuid);

                        // Rewound again, so the stored content is copied from the start of the
                        // serialized request and matches the bytes that were sent.
                        memory.Position = 0;
                        confirmRequestDocument.Content.WriteData((memory).ReadAllBytes());
                        confirmRequestDocument.FileName = "PvsoNoticeConfirm";
                        // This transaction is what the guard above finds on later runs, so once it
                        // is committed the confirmation is not sent again for this exchange.
                        var transaction = exchange.AddTransaction(TransactionType.ConfirmMessageRead);
                        transaction.Direction = TransactionDirection.Out;
                        transaction.Status = TransactionStatus.AwaitConfirmationOfSave;
                        transaction.AddDocument(confirmRequestDocument);
                       
                        _dalFacade.Repositories.ExchangeRepository.Save(exchange);

                        scope.Commit();
                    }
                    else
                    {
                        // Each response item is reported with its code, message and details.
                        // Nothing is saved, and the scope ends without Commit.
                        foreach (var error in response.Items.Select(t => t as ErrorType))
                        {
                            progress.ReportError(string.Format("Ошибка отправки подтверждения. Код {0}  {1} {2}", error.code, error.message, error.details));
                        }
                    }
                }
            }
		}
	}
}
