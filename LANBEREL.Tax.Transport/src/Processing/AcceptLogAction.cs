/*
 * Handles an incoming package that either rejects a top document or acknowledges its receipt.
 * SaveDocument looks first for "уведомлениеОбОтказе", then for "сообщениеОбОтзывеЗаявления", and
 * otherwise requires "квитанцияОПриеме". It saves the found document, moves the top document's
 * accept state and deletes waiting documents that are no longer awaited. Execute then adjusts the
 * viewed flags, runs AcceptNoteHelper.Create, publishes the resulting content type, saves both
 * documents and records an incoming transaction.
 */
using System.Linq;
using TORDALOR.Tax.RepositoryXml;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources.Tax;

namespace LANBEREL.Tax.Transport.Processing
{
	internal class AcceptLogAction : Action
	{
		public override void Execute(ActionContext cntx)
		{
			cntx.NotNull("cntx");
			var connection = cntx.Environment.GetData<IConnection>("ConnectionEntity");
			var db = cntx.Environment.GetData<ITaxDalFacade>("DalFacade");
			var message = cntx.Environment.GetData<IMessage>("CurrentMessage");
			var checkAsViewed = cntx.Environment.GetData<bool>("CheckAsViewedAcceptNote");
			var checker = cntx.Environment.GetData<Signature.ISignatureChecker>("SignatureChecker");
			var variableResources = cntx.Environment.GetData<IVariableResources>("VariableResources");
			var settings = cntx.Environment.GetData<ITaxSettingsService>("ApplicationSettings");
			var transportFacade = cntx.Environment.GetData<ITransportLayerFacade>("TransportFacade");
			var statistic = cntx.Environment.GetData<LANBEREL.Tax.LogicLayer.ReportingStatistic.ITaxReportingStatisticRepository>("ReportingStatistic");
			var procuration = cntx.Environment.GetData<IProcurationService>("ProcurationService");
			
			IDocument topDoc = db.Repositories.DocumentRepository.GetTopDocumentFor(message);
			// For a Represented company, statistics go to the first available connection on the
			// top document's route, and First throws if none is found.
			DAL.Entities.IConnection actualConnection = (connection.Company.RepresentativeMode == LANBEREL.Repository.Enums.RepresentativeModeEnum.Represented) ? 
				db.Repositories.ConnectionRepository.Query(new DAL.QueryObjects.ConnectionQueryParam {
					IsAvailable = true,
					RouteIdentifier = topDoc.RelatedRoute.Identifier.ToString()
				}).First() : connection;
			DAL.Entities.IDocument contDoc = SaveDocument(connection, db, message, topDoc, cntx.InputBuilder, checker, settings, statistic);
			// Only a receipt keeps the ИзвещениеОДоступности content type that SaveDocument sets,
			// so only receipts take the configured viewed setting.
			if (contDoc.ContentType == DocumentContentType.ИзвещениеОДоступности)
			{
				contDoc.Viewed = message.Viewed = checkAsViewed;
			}
			// The top document loses its viewed flag after any rejection or withdrawal, and after
			// a receipt only when receipts are not auto-marked viewed. For example, a receipt with
			// checkAsViewed true marks contDoc viewed and leaves topDoc alone.
			if (contDoc.ContentType != DocumentContentType.ИзвещениеОДоступности || !checkAsViewed)
			{
				if (topDoc.Viewed)
				{
					topDoc.Viewed = false;
					statistic.UpdateCounterOnViewedChanged(actualConnection.Company, topDoc);
				}
			}

			topDoc.IsError = false;
			// The note helper gets contDoc after its content type is final and before either
			// document is saved.
			var noteHelper = new AcceptNoteHelper(db, connection, topDoc, cntx, contDoc, variableResources, settings, transportFacade, procuration);
			noteHelper.Create();
			cntx.Environment.PutData("DocumentType", contDoc.ContentType);
			db.Repositories.DocumentRepository.Save(topDoc);
			db.Repositories.DocumentRepository.Save(contDoc);
			statistic.AddIncomingTransaction(actualConnection.Company, contDoc);
		}

		private static DAL.Entities.IDocument SaveDocument(DAL.Entities.IConnection connection, ITaxDalFacade db, DAL.Entities.IMessage message, DAL.Entities.IDocument topDoc, IPackageBuilder bu, Signature.ISignatureChecker checker, ITaxSettingsService settings, LANBEREL.Tax.LogicLayer.ReportingStatistic.ITaxReportingStatisticRepository reportingStatistic)
		{
			var docInfo = bu.PackageXml.FindDocumentByType("уведомлениеОбОтказе");
			// The content type defaults to ИзвещениеОНеобходимостиУплаты for "уведомлениеОбОтказе"
			// and switches when falling back to the withdrawal document. If neither is found,
			// docInfo stays null and the receipt branch runs.
			var contentType = DocumentContentType.ИзвещениеОНеобходимостиУплаты;
			if (docInfo == null)
			{
				docInfo = bu.PackageXml.FindDocumentByType("сообщениеОбОтзывеЗаявления");
				contentType = DocumentContentType.СообщениеОбОтзывеЗаявления;
			}

			DAL.Entities.IDocument contDoc = null;
			if (docInfo != null)
			{
				// The document is saved as ИзвещениеОДоступности, then its content type is
				// overwritten with the chosen one and its description is cleared.
				contDoc = TaxTransportHelper.SaveIncomingDocument(bu.Package, docInfo, topDoc, message, db, DocumentContentType.ИзвещениеОДоступности);
				contDoc.ContentType = contentType;
				contDoc.Description = string.Empty;
				var oldState = topDoc.AcceptState;
				topDoc.AcceptState = DocumentAcceptState.Rejected;
				// The previous state is passed so the statistics can move the document from the
				// old state's counter to the new one.
				reportingStatistic.UpdateCounterOnAcceptStateChanged(connection.Company, topDoc, oldState);
				var param = new TaxDocumentQueryParam
				{
					RelatedForDocument = topDoc,
					IsWaiting = true,
					DocumentContentTypes = new[] { DocumentContentType.ИзвещениеОПриеме },
					IsAttachment = false
				};
				// Removes at most one waiting, non-attachment ИзвещениеОПриеме related to the top
				// document, because the rejection ends that wait.
				IDocument old = db.Repositories.DocumentRepository.Query(param).FirstOrDefault();
				if (old.IsNotNull()) db.Repositories.DocumentRepository.Delete(old);
				// Only in the "уведомлениеОбОтказе" case, the first СообщениеОВыставлениеСчета
				// related to contDoc's top document is also deleted, whether or not it is waiting.
				if (contDoc.ContentType == DocumentContentType.ИзвещениеОНеобходимостиУплаты)
				{
					IDocument oldInfoReq = db.Repositories.DocumentRepository.Query(new TaxDocumentQueryParam
					{
						RelatedForDocument = contDoc.TopDocument,
						DocumentContentTypes = new[] { DocumentContentType.СообщениеОВыставлениеСчета }
					}).FirstOrDefault();
					if (oldInfoReq.IsNotNull()) 
						db.Repositories.DocumentRepository.Delete(oldInfoReq);
				}
			}
			else
			{
				docInfo = bu.PackageXml.FindDocumentByType("квитанцияОПриеме");
				if (docInfo == null)
				{
					Helper.RaiseException(Text.Context_Processing, string.Format(Text.ErrCantFindFileDocByType, "квитанцияОПриеме"), null);
				}
				contDoc = TaxTransportHelper.SaveIncomingDocument(bu.Package, docInfo, topDoc, message, db, DocumentContentType.ИзвещениеОДоступности);
				var param = new TaxDocumentQueryParam
				{
					RelatedForDocument = topDoc,
					IsAttachment = false,
					IsWaiting = true,
					DocumentContentTypes = new[] { DocumentContentType.ИзвещениеОПриеме, DocumentContentType.СообщениеОВыставлениеСчета }
				};
				// The top document becomes Accepted only when no waiting, non-attachment
				// ИзвещениеОПриеме or СообщениеОВыставлениеСчета remains related to it. For
				// example, one waiting СообщениеОВыставлениеСчета leaves the accept state
				// unchanged.
				if (db.Repositories.DocumentRepository.QueryCount(param) == 0)
				{
					var oldState = topDoc.AcceptState;
					topDoc.AcceptState = DocumentAcceptState.Accepted;
					reportingStatistic.UpdateCounterOnAcceptStateChanged(connection.Company, topDoc, oldState);
				}
			}
			// Signatures are stored against whichever document the branch above chose, using the
			// incoming connection.
			TaxTransportHelper.SaveSignatures(db, connection, bu, docInfo, contDoc, checker, settings);
			return contDoc;
		}
	}
}
