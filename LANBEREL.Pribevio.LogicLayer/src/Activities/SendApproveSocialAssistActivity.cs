/*
 * Sends a reply document that answers an earlier stored request. It reads the reply's XML to find
 * which request it answers and finds the exchange tied to that request. It then signs and sends
 * the reply's bytes through the base class's SignAndSend. If the service returns a uuid, the send
 * is recorded as a new outgoing transaction on that same exchange. All database work runs in one
 * unit-of-work scope that is committed only on success, and IsDocumentSendCorrect carries the
 * outcome to the caller.
 */
using System;
using System.Collections.Generic;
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
	public class SendApproveSocialAssistActivity : BaseSendActivity, IDocumentSendActivity
	{
		/// <summary>
		/// The outgoing reply. Its Content stream is read twice in InnerRun, so its position has to
		/// be settable.
		/// </summary>
		private IDocument _document;

		public SendApproveSocialAssistActivity(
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
			Func<string, System.Security.Cryptography.X509Certificates.X509Certificate2> findCertFunc = null)
			: base(
				connection, 
				gostCryptoService, 
				soapRequestService, 
				soapFactory, 
				settings, 
				dalFacade, 
				uowService, 
				logger, 
				cryptStrategyFactory, 
				updatePribevioClientFactory, 
				variableResources)
		{
			_document = document;
		}

		protected override void InnerRun(IProgressReport progress)
		{
			try
			{
				using (var scope = _uowService.GetScope())
				{
					using (var memory = StreamLocator.GetTempStream())
					{
						// Deserialize reads from the stream's current position, so the stream is
						// rewound first.
						_document.Content.Position = 0;


						// обозначает об ответе на документ 
						approveSocialAssist activationType = (approveSocialAssist)
							new XmlSerializer(typeof(approveSocialAssist)).Deserialize(_document.Content);


					    // responseOn in the reply holds the identifier of the request it answers,
					    // and the first stored document with that identifier is taken.
					    var initialRequest = _dalFacade.Repositories.DocumentRepository
					        .Query(new PribevioDocumentQueryParam {Identifier = activationType.responseOn}).FirstOrDefault();


					    // Without the initiating request there is no exchange to attach the reply
					    // to. The send is abandoned before anything goes out, and the scope is
					    // disposed without Commit.
					    if (initialRequest.IsNull())
					    {
                            IsDocumentSendCorrect = false;
					        progress.ReportError(
					            "Не найден инициирующий Запрос на проверку, подтверждение, корректировку сведений проактивной выплаты страхового обеспечения/уведомление  о наступлении страхового случая ");
					        return;
					    }


					    // The reply joins the exchange already opened for the initiating request.
					    // That exchange is found by the request's identifier in string form, and
					    // the first match is used.
					    var firstExchange = _dalFacade.Repositories.ExchangeRepository.Query(new PribevioExchangeQueryParam
					    {
					        ByRelatedDocumentIdentifiers = new List<string> {initialRequest.Identifier.ToString()}
					    }).FirstOrDefault();

						// Rewound again after the deserialization above moved the position, so the
						// bytes that are sent start at the beginning of the document.
						_document.Content.Position = 0;
						
						// The InnerXml of SignAndSend's result is parsed as the service response.
						// GetDocTypeCode picks the code sent with the document and throws for any
						// unsupported type, which lands in the catch below.
						var response = (SedoUuidResponseType)
							new XmlSerializer(typeof(SedoUuidResponseType))
							.Deserialize(new StringReader(SignAndSend(progress, _document.Content.ReadAllBytes(), GetDocTypeCode(_document)).InnerXml));
							
						// Only the first item decides the outcome: a SedoUuid means the reply was
						// accepted, and anything else is treated as errors.
						var item = response.Items.FirstOrDefault();
						if (item is SedoUuid)
						{

						    // The uuid string is parsed through Guid, so ExchangeID is stored in
						    // standard Guid text form. A malformed uuid throws into the catch.
						    firstExchange.ExchangeID = new Guid((item as SedoUuid).uuid).ToString();

						    // The reply is recorded as an outgoing transaction awaiting
						    // confirmation of save. The exchange's start date is reset to now and
						    // its status to InProgress.
						    var t = firstExchange.AddTransaction(TransactionType.AknowledgementOfNotice);

						    t.Direction = TransactionDirection.Out;
						    t.Status = TransactionStatus.AwaitConfirmationOfSave;
						    t.AddDocument(_document);
						    firstExchange.StartDate = DateTime.Now;

					        firstExchange.Status = DocumentExchangeStatus.InProgress;


							// The connection flag and the exchange are both saved before Commit,
							// and only on the accepted path.
							UpdateConnection();
                            _dalFacade.Repositories.ExchangeRepository.Save(firstExchange);

							scope.Commit();
							IsDocumentSendCorrect = true;
						}
						else
						{
							IsDocumentSendCorrect = false;
							// Each response item is reported with its code, message and details,
							// and nothing is committed.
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
				// Any exception, including an unsupported document type or a send failure, marks
				// the send as failed. The exception is reported, logged with its full message, and
				// halts the activity.
				IsDocumentSendCorrect = false;
				progress.ReportError(ex);
				_logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
				Halt();
			}
		}

		/// <summary>
		/// Sets CanSedoRequest after an accepted send, and saves the connection only when the flag
		/// goes from false to true.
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
	    /// Maps the document type to the code string passed to SignAndSend. Only the five listed
	    /// types are accepted; any other type throws, which InnerRun turns into a failed, halted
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
		/// Reads false until set; a committed send sets it true and the failure paths set it false.
		/// </summary>
		public bool IsDocumentSendCorrect { get; private set; }
	}
}
