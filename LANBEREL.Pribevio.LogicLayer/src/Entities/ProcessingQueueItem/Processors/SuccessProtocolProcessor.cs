/*
 * Handles success receipts, the factory's default case. A package that is not HTML is decrypted,
 * decoded as CMS signed data and read as a ZIP archive, and each file entry becomes a document. An
 * HTML package is stored as one receipt document. Afterwards the first document's text is scanned
 * for error wording, and a match switches the transaction and that document to the error kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using ICSharpCode.SharpZipLib.Zip;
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
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem.Processors
{
	internal class SuccessProtocolProcessor : BasicMessageProcessor
	{
		private const string ZeText = @"Wrong Local header signature:";

		public SuccessProtocolProcessor(IProcessingQueueItem item, Mime mime, ICorrectorFactory correctorFactory, IPribevioDalFacade dalFacade, IPribevioSettingsService settingsService, IExchangeStatusService statusUpdateService, IPribevioReportingStatisticRepository reportingStatistic)
			: base(item, mime, correctorFactory, dalFacade, settingsService, statusUpdateService, reportingStatistic)
		{
			TransactionTypeResult = TransactionType.ReceiveSuccessIncomingMessage;
		}

		#region Private Methods
		/// <summary>
		/// Decode takes the whole stream in memory; ContentInfo.Content then holds the embedded
		/// data, here the ZIP archive.
		/// </summary>
		private static SignedCms GetCms(Stream checkedStream)
		{
			var res = new SignedCms();
			res.Decode(checkedStream.ReadAllBytes());
			return res;
		}
		protected override IList<IDocument> GetUnpackDocuments(IDocumentExchange exchange, ITransaction tran)
		{
			var unpackDocuments = new List<IDocument>();
			if (null != tran)
			{
				if (!tran.PackageContent.IsHtml())
				{
					var parsedCms = GetCms(tran.PackageContent.GetDecryptStream(RecipientsCertificateCollection));
					using (var decodeStream = StreamLocator.GetTempStream())
					{
						decodeStream.Write(parsedCms.ContentInfo.Content, 0, parsedCms.ContentInfo.Content.Length);
						decodeStream.Position = 0;
						using (var zip = new ZipInputStream(decodeStream))
						{
							ZipEntry entry;
							do
							{
								entry = GetNextReallyEntry(zip);
								// Directory entries are skipped; each file's name picks its type,
								// so .htm entries become receipt protocols and .xls/.xlsx entries
								// confirmations.
								if (null != entry && entry.IsFile)
								{
									var doc = GetDoc(entry.Name, exchange, tran);
									var decodeDocument = doc.Content;
									decodeDocument.Position = 0;
									zip.StreamCopyTo(decodeDocument, 4194304);
									unpackDocuments.Add(doc);
								}
							} while (null != entry);
						}
					}
				}
				else
				{
					// This fixed name makes GetDoc type the document as a receipt protocol and
					// store it as "Квитанция.xml".
					var doc = GetDoc("Квитанция.htm", exchange, tran);
					var decodeDocument = doc.Content;
					decodeDocument.Position = 0;
					tran.PackageContent.StreamCopyTo(decodeDocument, 4194304);
					decodeDocument.Position = 0;
					tran.PackageContent.Position = 0;
					unpackDocuments.Add(doc);
				}
				if (unpackDocuments.Count > 0)
				{
					var firstStream = unpackDocuments[0].Content;
					firstStream.Position = 0;
					var allDocText = new StreamReader(firstStream, firstStream.GetEncoding()).ReadToEnd();
					// Only the first document is checked, for " с ошибками" ("with errors") or
					// "Ошибка" ("Error"); TransactionTypeResult itself stays unchanged.
					if(allDocText.Contains(" с ошибками") || allDocText.Contains("Ошибка"))
					{
						tran.Type = TransactionType.ReceiveErrorIncomingMessage;
						unpackDocuments[0].Type = DocumentType.XmlAttachmentError;
					}
					firstStream.Position = 0;
				}
			}
			return unpackDocuments;
		}

		/// <summary>
		/// A ZipException whose message starts with ZeText skips to the following entry by
		/// recursion; any other ZipException returns null, which ends the loop in
		/// GetUnpackDocuments as if the archive were exhausted.
		/// </summary>
		private ZipEntry GetNextReallyEntry(ZipInputStream zip)
		{
			ZipEntry res = null;
			try
			{
				res = zip.GetNextEntry();
			}
			catch (ZipException e)
			{
				if(e.Message.StartsWith(ZeText))
				{
					res = GetNextReallyEntry(zip);
				}
			}
			return res;
		}
		#endregion
	}
}
