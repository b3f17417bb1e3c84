/*
 * Sends a new outgoing document and opens an exchange for it. It first runs a separate activity
 * that binds the document to workers, and stops if that activity halts. It then signs and sends
 * the document's bytes. If the service returns a uuid, it creates an exchange through the factory,
 * sets ExchangeID from the uuid, and records the document in an outgoing SetContributorComposition
 * transaction. Everything runs in one unit-of-work scope committed only on success.
 * IsDocumentSendCorrect reports the outcome, and exceptions are reported, logged and halt the
 * activity.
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
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Extensions;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	public class SendMessageActivity : BaseSendActivity, IDocumentSendActivity
	{
		private IDocument _document;
		/// <summary>
		/// Used only after the service accepts the document, so a rejected send creates no
		/// exchange.
		/// </summary>
		private readonly IDocumentExchangesFactory _exchangeFactory;
		/// <summary>
		/// Run before the send. If it halts, this activity halts too and nothing is sent.
		/// </summary>
		private readonly IActivity _bindDocumentToWorkersActivity;

		public SendMessageActivity(
			IConnection connection,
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
			IDocumentExchangesFactory exchangeFactory,
			IActivity bindDocumentToWorkersActivity,
			Func<string, System.Security.Cryptography.X509Certificates.X509Certificate2> findCertFunc = null)
			:base(connection, gostCryptoService, soapRequestService, soapFactory, settings, dalFacade, uowService, logger, cryptStrategyFactory, updatePribevioClientFactory, variableResources, findCertFunc)
		{
			_document = document;
			_exchangeFactory = exchangeFactory;
			_bindDocumentToWorkersActivity = bindDocumentToWorkersActivity;
		}

		protected override void InnerRun(IProgressReport progress)
		{
			try
			{
				using (var scope = _uowService.GetScope())
				{
					using (var memory = StreamLocator.GetTempStream())
					{
						// Runs inside this activity's scope with the same progress report. If it
						// halts, the scope is left without Commit and IsDocumentSendCorrect is not
						// set.
						_bindDocumentToWorkersActivity.Run(progress);
						if (_bindDocumentToWorkersActivity.IsHalted)
						{
							Halt();
							return;
						}

						// SignAndSend receives the document's content bytes and the code from
						// GetDocTypeCode. The InnerXml of its result is parsed as the service
						// response.
						var response = (SedoUuidResponseType)
							new XmlSerializer(typeof(SedoUuidResponseType))
							.Deserialize(new StringReader(SignAndSend(progress, _document.Content.ReadAllBytes(),GetDocTypeCode(_document)).InnerXml));
							
						// Only the first item decides the outcome: a SedoUuid means the document
						// was accepted.
						var item = response.Items.FirstOrDefault();
						if (item is SedoUuid)
						{
							IDocumentExchange exchange = _exchangeFactory.CreateForDocument(_document);
					
							// The uuid is parsed through Guid, so ExchangeID is stored in standard
							// string form. A malformed value throws into the catch.
							exchange.ExchangeID = new Guid((item as SedoUuid).uuid).ToString();

							
							var t = exchange.AddTransaction(TransactionType.SetContributorComposition);
							t.Direction = TransactionDirection.Out;
							t.Status = TransactionStatus.AwaitConfirmationOfSave;
							t.AddDocument(_document);
							// The new exchange starts as InProgress, with the document in an
							// outgoing transaction awaiting confirmation of save.
							exchange.Status = DocumentExchangeStatus.InProgress;

							// The connection flag is saved, if it changed, before the exchange is
							// saved, and both happen before Commit.
							UpdateConnection();

							_dalFacade.Repositories.ExchangeRepository.Save(exchange);

							scope.Commit();
							IsDocumentSendCorrect = true;
						}
						else
						{
							IsDocumentSendCorrect = false;
							// A rejection reports every response item with its code, message and
							// details, and nothing is committed.
							foreach (var error in response.Items.Select(t => t as ErrorType))
							{
								progress.ReportError(string.Format("Ошибка отправки извещения. Код {0}  {1} {2}", error.code, error.message, error.details));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, including an unsupported document type, marks the send as failed.
				// The exception is reported, logged with its full message, and halts the activity.
				IsDocumentSendCorrect = false;
				progress.ReportError(ex);
				_logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
				Halt();
			}
		}

		/// <summary>
		/// Saves the connection only when CanSedoRequest goes from false to true, so later sends do
		/// not save it again.
		/// </summary>
		private void UpdateConnection()
		{
			if (!_connection.CanSedoRequest)
			{
				_connection.CanSedoRequest = true;

				_dalFacade.Repositories.ConnectionRepository.Save(_connection);
			}
		}

		/// <summary>
		/// Accepts the same five document types as the reply activity and maps each to the code
		/// passed to SignAndSend. Any other type throws, which InnerRun reports as a failed, halted
		/// send.
		/// </summary>
		private string GetDocTypeCode(IDocument document)
		{
			switch (document.Type)
			{
				case DocumentType.PvsoNoticeRequestConf:
					return "86";
				case DocumentType.PvsoIllNoticeRequestConf:
					return "109";
				case DocumentType.PvsoNoticeRequestInitiate:
					return "101";
				case DocumentType.PvsoIllNoticeRequestInitiate:
					return "84";
				case DocumentType.PvsoIllNoticeRequestCommit:
					return "104";	
				default:
					throw new Exception(string.Format("Отправка документа с типом {0} не поддерживается", document.Type));
			}
		}
		/// <summary>
		/// True once the document has been sent and its exchange saved and committed.
		/// </summary>
		public bool IsDocumentSendCorrect { get; private set; }
	}
}
