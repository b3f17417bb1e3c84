/*
 * Turns one incoming queue item, already parsed as MIME, into a new inbound transaction on its
 * document exchange; subclasses supply only how the package becomes documents. UnpackPacket drives
 * the run. GetTran builds the transaction, and the first attachment becomes its package. The
 * subclass GetUnpackDocuments then creates documents through GetDoc. Correctors, the status
 * update, FinishTran, optional signature checks, the save and statistics follow in that order.
 * Each subclass constructor must set TransactionTypeResult, because GetTran and
 * GetDocTypeByFileExtension read it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

using HtmlAgilityPack;

using ICSharpCode.SharpZipLib.Zip;

using TORDALOR.Net.MIME;

using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Extensions;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Entities.Signature;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem.Processors
{
	internal abstract class BasicMessageProcessor : IMessageProcessor
	{
		protected Mime MyMime;
		protected IProgressReport Notifier;
		protected IProcessingQueueItem CurrentItem;

		protected X509Certificate2Collection SignaturesCertificateCollection;
		/// <summary>
		/// Holds the CEO certificate of the connection's company; subclasses use it to decrypt
		/// packages.
		/// </summary>
		protected X509Certificate2Collection RecipientsCertificateCollection;

		/// <summary>
		/// Set by each subclass constructor; it types the new transaction and any Excel documents.
		/// </summary>
		protected TransactionType TransactionTypeResult;

		protected IPribevioDalFacade _dalFacade;
		protected IExchangeStatusService _statusUpdateService;
		protected IPribevioSettingsService _settingsService;
		protected IPribevioReportingStatisticRepository _reportingStatistic;

		protected ICorrectorFactory CorrectorFactory;

		protected const string CommonErrerText = "Ошибка обработки сообщения: {0}";

		protected abstract IList<IDocument> GetUnpackDocuments(IDocumentExchange exchange, ITransaction tran);

		#region Constructors

		protected BasicMessageProcessor(IProcessingQueueItem item, Mime mime, ICorrectorFactory correctorFactory, IPribevioDalFacade dalFacade, IPribevioSettingsService settingsService, IExchangeStatusService statusUpdateService, IPribevioReportingStatisticRepository reportingStatistic)
		{
			MyMime = mime;
			CurrentItem = item;

			var directorCertificateThumbprint = settingsService.GetSetting<string>("pribevio:PribevioCertificate");

			SignaturesCertificateCollection = new X509Certificate2Collection {
				directorCertificateThumbprint.FindAnyCertificate()
			};
			RecipientsCertificateCollection = new X509Certificate2Collection(item.Connection.Company.CeoCertificate);

			CorrectorFactory = correctorFactory;
			_dalFacade = dalFacade;
			_statusUpdateService = statusUpdateService;
			_settingsService = settingsService;
			_reportingStatistic = reportingStatistic;
		}

		#endregion

		#region Implementation of IMessageProcessor

		/// <summary>
		/// Throws before creating anything when the queue item has no exchange identifier.
		/// </summary>
		public void UnpackPacket(IProgressReport progressNotifier)
		{
			Notifier = progressNotifier;

			var exchangeIdentifier = CurrentItem.DocumentExchangeIdentifier;
			if(exchangeIdentifier == null)
				throw new ApplicationException(Resources.Pribevio.Text.ProcessingItemNotAssociatedWithExchange);
			var includeTransactionSet = _dalFacade.Includes.DocumentExchangeIncludesSet.LoadTransactions;
			var queryParam = new PribevioExchangeQueryParam
			{
				Identifier = exchangeIdentifier.Value.ToString()
			};
			var exchange = _dalFacade.Repositories.ExchangeRepository.Query(queryParam, includeTransactionSet).FirstOrDefault();

			var tran = GetTran(exchange);

			// Only the first MIME attachment is used as the package, and both streams are rewound
			// so GetUnpackDocuments reads it from the start.
			using(var attachmentStream = StreamLocator.GetTempStream())
			{
				//Копируем содержимое вложения во временный поток
				MyMime.Attachments[0].DataToStream(attachmentStream);

				attachmentStream.Seek(0, SeekOrigin.Begin);
				//ставим поток в нужную позицию
				attachmentStream.Position = 0;

				//Копируем содержимое в TranPackage
				attachmentStream.StreamCopyTo(tran.PackageContent);
				
				//Возвращяем поток в исходное состояние
				attachmentStream.Position = 0;
				//Возвращяем поток в исходное состояние
				tran.PackageContent.Position = 0;
			}

			Notifier.ReportProgress("Распаковка документов...");
			var unpackDocuments = GetUnpackDocuments(exchange, tran);

			// An empty result aborts the run before any status change or save.
			if(unpackDocuments.Count == 0)
				throw new ApplicationException("Не удалось распаковать ни одного документа.");
			Notifier.ReportProgress(Resources.Pribevio.Text.ReportUnpackDocuments.SetParams(unpackDocuments.Count));

			// GetTran left IsSignaturesOk false; it is set true here and only CheckSignatures can
			// clear it, so an unsigned transaction ends with true.
			var isIngoingTranSigned = tran.IsIngoingTranSigned;
			tran.IsSignaturesOk = true;

			foreach (var unpackDocument in unpackDocuments)
			{
				// A null corrector means no correction for that type and version; otherwise the
				// document is changed in place.
				var correct = CorrectorFactory.GetCorrector(unpackDocument.Type, unpackDocument.Version);
				if(correct != null)
				{
					Notifier.ReportProgress(Resources.Pribevio.Text.CorrectionReceivedDocument.SetParams(unpackDocument.FileName));
					correct.Correct(unpackDocument);
				}
			}

			exchange.IsArchive = false;

			Notifier.ReportProgress(Resources.Pribevio.Text.ExchangeStatusUpdate);
			// Captured before UpdateStatus so UpdateOnStateChanged runs only when the status
			// actually changed.
			var oldStatus = exchange.Status;
			_statusUpdateService.UpdateStatus(exchange, tran, TransactionStatus.Processed);

			// Runs before the signature check, so a failed check still leaves the queue item
			// Processed.
			FinishTran(exchange, tran);

			if(isIngoingTranSigned)
			{
				Notifier.ReportProgress("Проверка подписей транзакции...");
				CheckSignatures(exchange, tran);
				Notifier.ReportProgress("Проверка подписей транзакции завершена.");
			}

			_dalFacade.Repositories.ExchangeRepository.Save(exchange);

			_reportingStatistic.AddIncomingTransaction(exchange.Connection.Company, tran);
			if(oldStatus != exchange.Status)
			{
				_reportingStatistic.UpdateOnStateChanged(exchange);
			}

			if(Notifier is IWithDetailsReport)
			{
				(Notifier as IWithDetailsReport).AddDetails(PribevioReportDetailItem.Success(tran.Type));
			}
		}

		#endregion

		/// <summary>
		/// Fills the new transaction from the queue item: the raw MIME is copied into MimeContent,
		/// along with the addresses, the subject, the remote transfer id (0 for null), the
		/// connection's registration number and the package file name.
		/// </summary>
		protected ITransaction GetTran(IDocumentExchange exchange)
		{
			var tran = exchange.AddTransaction(TransactionTypeResult);
			tran.Direction = TransactionDirection.In;

			tran.FromEmail = CurrentItem.From;
			tran.ToEmail = CurrentItem.To;
			tran.IsSignaturesOk = false;
			// Rewinding before and after the copy leaves the item's content at position 0 for any
			// later reader.
			CurrentItem.Content.Position = 0;
			CurrentItem.Content.StreamCopyTo(tran.MimeContent);
			CurrentItem.Content.Position = 0;
			tran.MimeContent.Position = 0;

			// Provisional: FinishTran overwrites it with the current time.
			tran.ReceiveDate = tran.CreateDate;
			tran.RemoteTransferId = CurrentItem.RemoteTransferId ?? 0;
			tran.Subject = CurrentItem.Subject;
			tran.ToRegNumber = exchange.Connection.RegNumber;
			tran.PackageName = MyMime.MainEntity.ContentDisposition_FileName;

			return tran;
		}

		/// <summary>
		/// Creates an empty document for the connection, typed by the name's extension, and
		/// attaches it to the transaction; the caller fills Content.
		/// </summary>
		protected IDocument GetDoc(string docName, IDocumentExchange exchange, ITransaction tran)
		{
			var docType = GetDocTypeByFileExtension(docName, TransactionTypeResult);
			var doc = _dalFacade.Repositories.DocumentRepository.CreateNew().ForConnection(exchange.Connection).CreationDate(DateTime.Now).Done();
			doc.Type = docType;
			// Every ".htm" in the name is replaced, e.g. "Квитанция.htm" becomes "Квитанция.xml";
			// the type was already chosen from the original name.
			doc.FileName = docName.Replace(".htm", ".xml");
			tran.AddDocument(doc);
			return doc;
		}

		/// <summary>
		/// Htm gives ReceiptProtocol; Xls and Xlsx map by transaction type, e.g.
		/// ReceiveSuccessIncomingMessage gives XmlAttachmentConfirm; any other extension or type
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		private DocumentType GetDocTypeByFileExtension(string fileName, TransactionType transactionTypeResult)
		{
			var fileExt = fileName.GetFileExtension();
			
			switch (fileExt) {
				case FileExtension.Htm:
					return DocumentType.ReceiptProtocol;
				case FileExtension.Xls:
				case FileExtension.Xlsx:
					switch (transactionTypeResult)
					{
						case TransactionType.ReceiveSuccessIncomingMessage:
							return DocumentType.XmlAttachmentConfirm;
						case TransactionType.ReceiveErrorIncomingMessage:
							return DocumentType.XmlAttachmentError;
						case TransactionType.ProcessingResultIncomingMessage:
							return DocumentType.XmlAttachmentSuccess;
						case TransactionType.ReceiveConfirmationIncomingMessage:
							return DocumentType.XmlAttachmentPoved;
						default:
							throw new ArgumentOutOfRangeException("transactionTypeResult");
					}
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// The first exception from either check stops the loop and sets IsSignaturesOk false; with
		/// no exception the flag keeps the true set in UnpackPacket.
		/// </summary>
		private void CheckSignatures(IDocumentExchange exchange, ITransaction transaction)
		{
			var signatureChecker = new SignatureChecker(exchange.Connection, transaction, _settingsService);
			try
			{
				foreach (var signature in transaction.Documents.SelectMany(doc => doc.Signatures))
				{
					signatureChecker.CheckSignatureCertificate(signature);
					signatureChecker.CheckSign(signature, transaction);
				}
			}
			catch(Exception e)
			{
				transaction.IsSignaturesOk = false;
			}
		}

		/// <summary>
		/// One timestamp serves as the receive date and, when IsIngoingTranFinished is true, as the
		/// exchange's finish date.
		/// </summary>
		private void FinishTran(IDocumentExchange exchange, ITransaction transaction)
		{
			var fromDate = DateTime.Now;
			transaction.ReceiveDate = fromDate;
			if(transaction.IsIngoingTranFinished)
				exchange.FinishDate = fromDate;
			CurrentItem.Status = ProcessingQueueItemStatus.Processed;
		}
	}
}
