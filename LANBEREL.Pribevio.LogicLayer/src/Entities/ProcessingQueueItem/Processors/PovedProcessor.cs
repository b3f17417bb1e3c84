/*
 * Handles notification replies: the package is decrypted with the recipient certificate, parsed as
 * XML and saved as one confirmation document named after the MIME content-type name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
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
	internal class PovedProcessor : BasicMessageProcessor
	{
		public PovedProcessor(IProcessingQueueItem item, Mime mime, ICorrectorFactory correctorFactory, IPribevioDalFacade dalFacade, IPribevioSettingsService settingsService, IExchangeStatusService statusUpdateService, IPribevioReportingStatisticRepository reportingStatistic)
			: base(item, mime, correctorFactory, dalFacade, settingsService, statusUpdateService, reportingStatistic)
		{
			TransactionTypeResult = TransactionType.Povedomlenie;
		}

		protected override IList<IDocument> GetUnpackDocuments(IDocumentExchange exchange, ITransaction tran)
		{
			var unpackDocuments = new List<IDocument>();
			if(tran != null)
			{
				var tranStream = tran.PackageContent.GetDecryptStream(RecipientsCertificateCollection);
				var doc = GetDoc(exchange, tran);
				var wrStream = doc.Content;
				wrStream.Position = 0;
				
				// ReSharper disable once UseObjectOrCollectionInitializer
				var xdoc = new XmlDocument();
				// Any failure of the first load, not only an encoding one, triggers a second
				// attempt with Encoding.Default; if that also fails, the exception ends
				// UnpackPacket.
				try
				{
					using (var msReader = XmlReader.Create(new StreamReader(tranStream, tranStream.GetEncoding())))
					{
						xdoc.Load(msReader);
						// XmlDocument.Save serialises the parsed tree, so the stored XML may
						// differ in formatting from the received bytes.
						xdoc.Save(wrStream);
						unpackDocuments.Add(doc);
					}
				}
				catch (Exception)
				{
					// Rewinding is needed because the first reader has already consumed part of
					// the decrypted stream.
					tranStream.Position = 0;
					using(var msReader = XmlReader.Create(new StreamReader(tranStream, Encoding.Default)))
					{
						xdoc.Load(msReader);
						xdoc.Save(wrStream);
						unpackDocuments.Add(doc);
					}
				}
			}
			return unpackDocuments;
		}

		/// <summary>
		/// Creates the single document as XmlAttachmentConfirm for the connection and attaches it
		/// to the transaction.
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
