/*
 * Handles incentive-payments registry results. The package is decrypted with the recipient
 * certificate and parsed as SOAP XML, and the company's CEO certificate is placed in its
 * X509Certificate element. The GOST crypto service then decrypts the document again. Only the
 * content of the SOAP Body is kept, as a single confirmation document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GostCryptography.Services;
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
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem.Processors
{
	internal class IncentivePaymentsRegistryProcessor : BasicMessageProcessor
	{
		private readonly IGostCryptoService _gostCryptoService;

		public IncentivePaymentsRegistryProcessor(IProcessingQueueItem item, Mime mime, ICorrectorFactory correctorFactory, IPribevioDalFacade dalFacade, IPribevioSettingsService settingsService, IExchangeStatusService statusUpdateService, IPribevioReportingStatisticRepository reportingStatistic, IGostCryptoService gostCryptoService)
			: base(item, mime, correctorFactory, dalFacade, settingsService, statusUpdateService, reportingStatistic)
		{
			TransactionTypeResult = TransactionType.IncentivePaymentsRegistryResult;
			_gostCryptoService = gostCryptoService;
		}

		/// <summary>
		/// Only the first X509Certificate element in document order is replaced, and only the first
		/// SOAP 1.1 Body is kept; the package must contain both, otherwise a NullReferenceException
		/// ends the run.
		/// </summary>
		protected override IList<IDocument> GetUnpackDocuments(IDocumentExchange exchange, ITransaction tran)
		{
			var unpackDocuments = new List<IDocument>();
			if(tran != null)
			{
				var decryptStream = tran.PackageContent.GetDecryptStream(RecipientsCertificateCollection);
				var doc = GetDoc(exchange, tran);
				doc.Content.Position = 0;
				// ReSharper disable once UseObjectOrCollectionInitializer
				var xdoc = new XmlDocument();
				using(var msReader = XmlReader.Create(new StreamReader(decryptStream, decryptStream.GetEncoding())))
				{
					xdoc.Load(msReader);
					// замещаем сертификат, иначе подпись не верна
					// ReSharper disable once PossibleNullReferenceException
					xdoc.SelectSingleNode(@"//*[local-name()='X509Certificate']").InnerXml = System.Convert.ToBase64String(exchange.Connection.Company.CeoCertificate.RawData);
					// расшифровка того, что получилось
					xdoc = _gostCryptoService.DecryptSoap(xdoc);
					// выбираем только содержимое бади, убираем всю обертку с подписями
					var bodyNode = xdoc.GetElementsByTagName("Body", @"http://schemas.xmlsoap.org/soap/envelope/")[0];
					// записываем в поток то, что осталось
					using(var writer = new StreamWriter(doc.Content))
					{
						// The text goes out in the StreamWriter's default UTF-8 encoding;
						// disposing the writer flushes it into doc.Content and, by StreamWriter
						// default, also closes that stream.
						writer.Write(bodyNode.InnerXml);
						unpackDocuments.Add(doc);
					}
				}
			}
			return unpackDocuments;
		}

		/// <summary>
		/// Creates the only document as XmlAttachmentConfirm for the connection, named after the
		/// MIME main entity's content-type name, and attaches it to the transaction.
		/// </summary>
		private IDocument GetDoc(IDocumentExchange exchange, ITransaction tran)
		{
			var doc = _dalFacade.Repositories.DocumentRepository.CreateNew().ForConnection(exchange.Connection).CreationDate(DateTime.Now).Done();
			doc.Type = DocumentType.XmlAttachmentConfirm;
			doc.FileName = MyMime.MainEntity.ContentType_Name;
			tran.AddDocument(doc);
			return doc;
		}
	}
}
