/*
 * Turns an incoming exchange package into stored documents, its signatures and attachments, and
 * records reporting statistics for it. Execute fetches the search-parameter service from the
 * action environment and then hands control to the subclass's InnerExecute, which is expected to
 * call HandleDocument. HandleDocument calls SaveDocument, which branches on the package's exchange
 * type to build the head document with CreateIncomingDocument, fills its content and version, and
 * processes attachments. Back in HandleDocument a confirmation may be created, the document is
 * saved and counters are incremented. SaveDocument reads _searchService, so Execute must run
 * before HandleDocument.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using TORDALOR.Tax.RepositoryXml;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Tax.Transport.Signature;
using LANBEREL.Repository;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;

namespace LANBEREL.Tax.Transport.Processing
{
	/// <summary>
	/// Обработка входящих документов
	/// </summary>
	internal abstract class AbstractIncomingDocumentAction : Action
	{
		/// <summary>
		/// Set by the constructors and read only in HandleDocument, where false suppresses
		/// CreateConfirm for every package.
		/// </summary>
		bool _useConfirmCreation;

		protected abstract void InnerExecute(ActionContext cntx);
		protected abstract void CreateConfirm(ActionContext cntx, IConnection connection, ITaxDalFacade db, IVariableResources varResources,
			ITaxSettingsService settings, ITransportLayerFacade transportFacade,
			IDocument document, IProcurationService procurationService);

		/// <summary>
		/// Filled on each Execute call and used by SaveDocument to read the document type code and
		/// version from the content.
		/// </summary>
		protected ISearchParamEngineService _searchService;

		public AbstractIncomingDocumentAction() { _useConfirmCreation = true; }
		public AbstractIncomingDocumentAction(bool useConfirmCreation) { _useConfirmCreation = useConfirmCreation; }

		public override void Execute(ActionContext cntx)
		{
			cntx.NotNull("cntx");

			_searchService = cntx.Environment.GetData<ISearchParamEngineService>("SearchParamService");

			this.InnerExecute(cntx);
		}

		protected void HandleDocument(ActionContext cntx, IConnection connection, ITaxDalFacade db, IMessage msg, ISignatureChecker checker,
			IVariableResources varResources, ITaxSettingsService settings, ITaxReportingStatisticRepository reportingStatisctic,
			ITransportLayerFacade transportFacade, IProcurationService procurationService)
		{
			var sendConfirm = true;
			var attachments = new Dictionary<string, IDocument>();
			// сохраняем документ (в том числе дубликат)
			var document = SaveDocument(connection, db, cntx.InputBuilder, msg, ref sendConfirm, attachments, checker, settings, cntx);
			// A null result ends processing with no confirmation, save or statistics.
			if (document.IsNull())
				return;
			// для писем и групповых рассылок от НО
			if (document.ContentType == DocumentContentType.IncomingNOLetter ||
				document.ContentType == DocumentContentType.IncomingGroupBroadcast)
				document.Theme = transportFacade.GetLetterTheme(document);
			
			//сохранить тип документа из пакета
			cntx.Environment.PutData("DocumentType", document.ContentType);
			// A confirmation needs both the constructor flag and SaveDocument's decision, which is
			// false only for the "Рассылка" exchange type.
			if (_useConfirmCreation && sendConfirm)
				this.CreateConfirm(cntx, connection, db, varResources, settings, transportFacade, document, procurationService);
			// Set after CreateConfirm, so the saved document is unviewed whatever the confirmation
			// step did to it.
			document.Viewed = false;
			// сохранить все
			db.Repositories.DocumentRepository.Save(document);

			#region статистика
			switch (document.ContentType)
			{
				case DocumentContentType.IncomingConvertInfo:
				case DocumentContentType.IncomingConvert:
					reportingStatisctic.AddIncomingTransaction(connection.Company, document);
					break;
				default:
					reportingStatisctic.AddIncomingTransaction(connection.Company, document);
					break;
			}

			// Counter choice: an NA request counts as both a package and an NA request; otherwise
			// IsDocument means a receipt, an NO letter has its own counter, and every remaining
			// type, broadcasts included, is counted as an NO request.
			if (document.ContentType == DocumentContentType.IncomingNARequest)
			{
				reportingStatisctic.IncrementCounter(connection.Company, document.RelatedRoute, CounterType.Packages);
				reportingStatisctic.IncrementCounter(connection.Company, document.RelatedRoute, CounterType.NARequest);
			}
			else if (document.IsDocument)
				reportingStatisctic.IncrementCounter(connection.Company, document.RelatedRoute, CounterType.Receipts);
			else if (document.ContentType == DocumentContentType.IncomingNOLetter)
				reportingStatisctic.IncrementCounter(connection.Company, document.RelatedRoute, CounterType.NOLetter);
			else
				reportingStatisctic.IncrementCounter(connection.Company, document.RelatedRoute, CounterType.NORequest);
			#endregion
		}

		#region private functions
		private IDocument SaveDocument(IConnection connection, ITaxDalFacade db, IPackageBuilder bu,
			IMessage message, ref bool confirm, Dictionary<string, IDocument> attachments, ISignatureChecker checker, ITaxSettingsService settings, ActionContext cntx)
		{
			int taxCode = 0;		// код получателя
			int relayTaxCode = 0;	// код отправителя
			string kpp = null;		// кпп

			// confirm starts true on every call, so only the broadcast branch can turn it off.
			var isIndividualNARequest = false; confirm = true;
			IDocument doc = null;
			DocumentInfoXml xmlInfo = null;
			var exchangeType = bu.PackageXml.ExchangeType;

			// For every exchange type except "РассылкаСОС", ParseTaxCode reports an error through
			// Helper.RaiseException when the sender ID is null or not an integer.
			if (exchangeType != "РассылкаСОС") ParseTaxCode(bu.PackageXml.Sender.ID);
			switch (exchangeType)
			{
				case "ПисьмоНО": // письма
					{
						xmlInfo = FindIncomingDocument(bu, "письмо");
						SetTaxCodesFromDocName(xmlInfo.OriginalFileName, ref taxCode, ref relayTaxCode, ref kpp);
						doc = CreateIncomingDocument(db, xmlInfo, connection, taxCode, relayTaxCode, kpp,
							DocumentContentType.IncomingNOLetter, ContentType.Xml, cntx);
					}
					break;

				case "Рассылка":
				case "РассылкаГрупповая":
					{
						xmlInfo = FindIncomingDocument(bu, "рассылка");
						// When the sender has the tax role, its numeric ID is taken as the target
						// code; otherwise the codes come from the head file's name.
						if (bu.PackageXml.Sender.Role == ParticipantRole.Tax)
							taxCode = Convert.ToInt32(bu.PackageXml.Sender.ID);
						else
						{
							SetTaxCodesFromDocName(xmlInfo.OriginalFileName, ref taxCode, ref relayTaxCode, ref kpp);

						}
						// Проверим - есть ли вообще в списке такой код? Если нет  - кидаем ошибку
						if (connection.Routes.Any(r => r.TaxCode == taxCode.ToString("0000")))
						{
							doc = CreateIncomingDocument(db, xmlInfo, connection, taxCode, relayTaxCode, kpp,
								exchangeType == "Рассылка" ? DocumentContentType.IncomingBroadcast : DocumentContentType.IncomingGroupBroadcast, ContentType.Xml, cntx);
						}
						else
						{
							throw new Exception(string.Format("У компании '{0}' нет маршрута в {1}", connection.Company.TitleWithComment, taxCode));
						}
						// Of the two broadcast kinds, only "Рассылка" skips the confirmation;
						// "РассылкаГрупповая" keeps it.
						confirm = exchangeType != "Рассылка";
					}
					break;

				case "РассылкаСОС":
					{
						xmlInfo = FindIncomingDocument(bu, "рассылкаСОС");
						SetTaxCodesFromDocName(xmlInfo.OriginalFileName, ref taxCode, ref relayTaxCode, ref kpp);
						doc = CreateIncomingDocument(db, xmlInfo, connection, taxCode, relayTaxCode, kpp,
							DocumentContentType.IncomingSOUN, ContentType.Xml, cntx);
					}
					break;

				case "Документ":
					{
						xmlInfo = FindIncomingDocument(bu, "документ");

						// Any file in the package whose original name starts with IU_OTVAGALOB
						// marks the whole package as an NA request, not only when the head file
						// has that name.
						isIndividualNARequest = bu.PackageXml.Documents.Any(d => d.OriginalFileName.StartsWith(@"IU_OTVAGALOB"));
						SetTaxCodesFromDocName(xmlInfo.OriginalFileName, ref taxCode, ref relayTaxCode, ref kpp);
						doc = CreateIncomingDocument(db, xmlInfo, connection, taxCode, relayTaxCode, kpp,
							isIndividualNARequest ? DocumentContentType.IncomingNARequest : DocumentContentType.IncomingNORequest, ContentType.Xml, cntx);
						var repo = db.Repositories.DocumentRepository;
						// заглушечку для ТКС сразу сохраняем
						var stt = repo.CreateWaitingFakeDocument(doc, DocumentContentType.StatusInfo, Direction.Outgoing);
						var clar = repo.CreateWaitingFakeDocument(doc, DocumentContentType.Clarification, Direction.Incoming);
						repo.Save(stt);
						repo.Save(clar);
					}
					break;

				default:
					Helper.RaiseException(LANBEREL.Resources.Tax.Text.Context_Dispatch,
						string.Format(LANBEREL.Resources.Tax.Text.ErrUnknownExchange, exchangeType), null);
					break;
			}
			doc.RelatedMessage = message;
			// The head document's content comes from the package entry keyed by its file name.
			TaxTransportHelper.File2Document(db, bu.Package[xmlInfo.File.Name], doc);
			doc.Knd = _searchService.GetParamValue(doc.Content, TaxParamNames.DocType) as string;

			var versionAsString = _searchService.GetParamValue(doc.Content, TaxParamNames.Version) as string;
			// The version is parsed with invariant culture, so "5.01" gives 5.01; if parsing
			// fails, doc.Version is left as it was.
			var version = -1M;
			if (Decimal.TryParse(versionAsString, NumberStyles.Any, CultureInfo.InvariantCulture, out version))
				doc.Version = version;

            TaxTransportHelper.SaveSignatures(db, connection, bu, xmlInfo, doc, checker, settings);

			// Attachments are built with the same tax codes and KPP that were taken for the head
			// document.
			WorkWithAttach(connection, doc, bu, attachments, db, checker, settings, cntx, message, taxCode, relayTaxCode, kpp);

			if (isIndividualNARequest)
				WorkWithComplaint(doc, db);

			// The received record is added last, after content, signatures and attachments,
			// stamped with the current time and the login from the identity service.
			doc.AddHistoryRecord(DocumentHistoryAction.Recieved, DateTime.Now, cntx.Environment.GetData<IWindowsIdentifyService>("IdentityService").GetCurrentUserLogin());
			return doc;
		}

		protected virtual void WorkWithAttach(IConnection connection, IDocument doc, IPackageBuilder bu, Dictionary<string, IDocument> attachments,
			ITaxDalFacade db, ISignatureChecker checker, ITaxSettingsService settings, ActionContext cntx, IMessage message, int taxCode, int relayTaxCode, string kpp)
		{
			// Only files whose type is "приложение" are attachments; each is linked to the head
			// document and saved on its own straight away.
			var xmlDocs = bu.PackageXml.Documents.Where(p => p.DocumentType == @"приложение");
			foreach (var x in xmlDocs)
			{
				var attachDoc = CreateIncomingDocument(db, x, connection, taxCode, relayTaxCode, kpp,
					DocumentContentType.IncomingAttachment, ContentType.Unknown, cntx);

				attachDoc.TopDocument = doc;
				// Dictionary.Add throws if two attachments share a file name.
				attachments.Add(x.File.Name, attachDoc);
				attachDoc.RelatedMessage = message;
				TaxTransportHelper.File2Document(db, bu.Package[x.File.Name], attachDoc);
                TaxTransportHelper.SaveSignatures(db, connection, bu, x, attachDoc, checker, settings);
				db.Repositories.DocumentRepository.Save(attachDoc);
			}
		}

		/// <summary>
		/// Parses the file name with Util.CreateTaxName and overwrites each ref value only when the
		/// parsed part is non-zero or non-blank; if the name cannot be parsed, the caller's values
		/// stay as they were (0 and null from SaveDocument).
		/// </summary>
		private void SetTaxCodesFromDocName(string docName, ref int targetTaxCode, ref int relayTaxCode, ref string kpp)
		{
			var tpn = Util.CreateTaxName(docName);
			if (tpn == null) return;
			if (tpn.TargetTaxCode != 0)
				targetTaxCode = tpn.TargetTaxCode;
			if (tpn.RelayTaxCode != 0)
				relayTaxCode = tpn.RelayTaxCode;
			if (!tpn.Kpp.IsNullEmptyOrWhiteSpace())
				kpp = tpn.Kpp;
		}

		/// <summary>
		/// Links an NA request to the request it answers: the first ДокНапрИзНО element's
		/// ИдФайлЗаяв attribute, for example "ABC", is looked up as the original name "ABC.xml",
		/// and the first match's identifier is stored on the document.
		/// </summary>
		private void WorkWithComplaint(IDocument doc, ITaxDalFacade db)
		{
			using (var reader = XmlReader.Create(doc.Content))
			{
				var xDoc = XElement.Load(reader, LoadOptions.PreserveWhitespace);

				var xml = xDoc.Descendants(XName.Get("ДокНапрИзНО")).FirstOrDefault();
				var reqFileName = xml.IsNotNull() ? xml.Attribute(XName.Get("ИдФайлЗаяв"))?.Value : null;
				if (reqFileName.IsNotNull())
				{
					var param = new TaxDocumentQueryParam { OriginalName = reqFileName + ".xml" };
					var reqDoc = db.Repositories.DocumentRepository.Query(param).FirstOrDefault();
					if (reqDoc.IsNotNull())
						doc.InitialDocumentIdentifier = reqDoc.Identifier.ToString();
				}
			}
		}
		#endregion

		#region public functions
		/// <summary>
		/// Поиск головного документа
		/// </summary>
		/// <param name="bu">пакет со всем содержимым</param>
		protected DocumentInfoXml FindIncomingDocument(IPackageBuilder bu, string docType)
		{
			// поиск головного документа
			var xmlInfo = bu.PackageXml.FindDocumentByType(docType);
			if (xmlInfo == null)
			{
				// Reports an error through Helper.RaiseException when the package has no file of
				// the requested type.
				var message = string.Format(LANBEREL.Resources.Tax.Text.ErrNoPrimeFile, docType);
				Helper.RaiseException(LANBEREL.Resources.Tax.Text.Context_Processing, message, null);
			}
			return xmlInfo;
		}

		/// <summary>
		/// Создание входящего документа и сохранение в базе
		/// </summary>
		protected IDocument CreateIncomingDocument(ITaxDalFacade db, DocumentInfoXml docXml, IConnection connection,
			int targetTaxCode, int relayTaxCode, string kpp, DocumentContentType docType, ContentType ctype, ActionContext cntx)
		{
			// Legal entities with a KPP need a route matching both tax code and KPP; individuals,
			// or a missing KPP, match on tax code alone, compared as integers so "0077" equals 77.
			var route = (!connection.IsIndividual && !kpp.IsNullEmpty()) ?
				connection.Routes.FirstOrDefault(c => !string.IsNullOrEmpty(c.TaxCode) && int.Parse(c.TaxCode) == targetTaxCode && !c.KppString.IsNullEmpty() && c.KppString == kpp) :
				connection.Routes.FirstOrDefault(c => !string.IsNullOrEmpty(c.TaxCode) && int.Parse(c.TaxCode) == targetTaxCode);
			// If no route matches, a route is added to the connection and committed in its own
			// unit-of-work scope before the document is built on it.
			if (route.IsNull())
				using (var uow = cntx.Environment.GetData<ITaxUoWService>("UowService").GetScope(UnitOfWorkScopeTransactionOptions.CreateAndCommitTransaction))
				{
					route = connection.AddRoute(kpp.NullIfEmpty(), targetTaxCode.ToString("0000"));
					db.Repositories.ConnectionRepository.Save(connection);
					uow.Commit();
				}

			var doc = db.Repositories.DocumentRepository.CreateNew().
				CreationDate(DateTime.Now).
				ForRoute(route).
				Done();

			doc.Name = docXml.File.Name;
			// Strips the characters \ / : * ? " | > < from the original name, so "a:b?.xml"
			// becomes "ab.xml"; a null name becomes empty.
			doc.OriginalName = docXml.OriginalFileName.EmptyIfNull().
				Replace("\\", "").Replace("/", "").Replace(":", "").Replace("*", "").Replace("?", "").Replace("\"", "").Replace("|", "").Replace(">", "").Replace("<", "");
			doc.ContentType = docType;
			doc.Direction = Direction.Incoming;
			doc.TaxDepartmentCode = targetTaxCode;
			doc.RelayTaxDepartmentCode = relayTaxCode;
			doc.TopDocument = null;
			doc.Viewed = false;
			// The receive date is the creation date set by the builder just above.
			doc.SentReceiveDate = doc.CreationDate;
			doc.IsReceived = true;
			doc.Order693ContentType = ctype;

			return doc;
		}
		#endregion

		private int ParseTaxCode(string senderId)
		{
			var taxCode = 0;
			if (senderId == null || !int.TryParse(senderId, out taxCode))
				Helper.RaiseException(LANBEREL.Resources.Tax.Text.Context_Dispatch,
					string.Format(LANBEREL.Resources.Tax.Text.ErrCantParseTaxCode, senderId), null);
			return taxCode;
		}
	}
}
