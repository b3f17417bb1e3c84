/*
 * Handles error-style replies: MIME header names pick one of three transaction types. The whole
 * package, decrypted for two of those types, is stored as a single XML document of the
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TORDALOR.Net.MIME;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Extensions;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem.Processors
{
	internal class ErrorProtocolProcessor : BasicMessageProcessor
	{
		public ErrorProtocolProcessor(IProcessingQueueItem item, Mime mime, ICorrectorFactory correctorFactory, IPribevioDalFacade dalFacade, IPribevioSettingsService settingsService, IExchangeStatusService statusUpdateService, IPribevioReportingStatisticRepository reportingStatistic)
			: base(item, mime, correctorFactory, dalFacade, settingsService, statusUpdateService, reportingStatistic)
		{
			SetTransactionTypeResult(mime);
		}

		/// <summary>
		/// Checks run in order and the first match wins: a subject equal to the content-type name
		/// gives ReceiveErrorIncomingMessage even if that name also equals Text.ErrorMessage or
		/// Text.ConfirmMessage; any other name throws, so construction fails.
		/// </summary>
		private void SetTransactionTypeResult(Mime mime)
		{
			if(mime.MainEntity.Subject == mime.MainEntity.ContentType_Name)
				TransactionTypeResult = TransactionType.ReceiveErrorIncomingMessage;
			else if(mime.MainEntity.ContentType_Name == Text.ErrorMessage)
				TransactionTypeResult = TransactionType.ProcessingResultIncomingMessage;
			else if(mime.MainEntity.ContentType_Name == Text.ConfirmMessage)
				TransactionTypeResult = TransactionType.ReceiveConfirmationIncomingMessage;
			else
				throw new ApplicationException(Text.UnknownContentType.SetParams(mime.MainEntity.ContentType_Name));
		}

		/// <summary>
		/// True for ReceiveErrorIncomingMessage and ReceiveConfirmationIncomingMessage; only
		/// ProcessingResultIncomingMessage packages are read without decryption.
		/// </summary>
		public bool IsEncriptedStream
		{
			get
			{
				return TransactionTypeResult == TransactionType.ReceiveErrorIncomingMessage || TransactionTypeResult == TransactionType.ReceiveConfirmationIncomingMessage;
			}
		}

		protected override IList<IDocument> GetUnpackDocuments(IDocumentExchange exchange, ITransaction tran)
		{
			var unpackDocuments = new List<IDocument>();

			if (tran != null)
			{
				var tranStream = tran.PackageContent;
				if (IsEncriptedStream)
				{
					tranStream = tranStream.GetDecryptStream(RecipientsCertificateCollection);
				}
				//создаем документ транзакции.
				unpackDocuments.Add(GetDoc(MyMime.MainEntity.MessageID + TransactionTypeResult + ".xml", exchange, tran));
				// The document name joins the MIME message id, the enum name and ".xml", e.g. id
				// "a1" with ReceiveErrorIncomingMessage gives "a1ReceiveErrorIncomingMessage.xml";
				// the last list entry is that new document.
				var writeStr = unpackDocuments[unpackDocuments.Count - 1].Content;
				WriteContentFromStream(writeStr, tranStream);
			}

			return unpackDocuments;
		}

		/// <summary>
		/// Reads the source from its start into one buffer sized by its Length, which must fit in
		/// an int, and writes that buffer at the start of the store stream.
		/// </summary>
		private void WriteContentFromStream(Stream storeStream, Stream decryptedStreamToXml)
		{
			var newContentXml = new byte[decryptedStreamToXml.Length];
			decryptedStreamToXml.Seek(0, SeekOrigin.Begin);
			decryptedStreamToXml.Read(newContentXml, 0, (int)decryptedStreamToXml.Length);
			storeStream.Seek(0, SeekOrigin.Begin);
			storeStream.Write(newContentXml, 0, newContentXml.Length);
		}
	}
}
