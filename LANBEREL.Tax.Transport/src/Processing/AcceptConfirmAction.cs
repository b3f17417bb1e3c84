/*
 * Processes an incoming package carrying a document of type "извещениеОПолучении" for a top-level
 * document. Execute reads its collaborators from the shared flow environment. SaveDocument stores
 * the incoming document and its signatures under the top document. Execute then updates the
 * viewed, accept and error flags, saves both documents and records an incoming transaction in the
 * statistics. The environment must already hold the connection, DAL facade, current message,
 * signature checker, settings and statistics repository under the keys read here.
 */
using System.Linq;
using TORDALOR.Tax.RepositoryXml;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources.Tax;

namespace LANBEREL.Tax.Transport.Processing
{
	internal class AcceptConfirmAction : Action
	{
		public override void Execute(ActionContext cntx)
		{
			cntx.NotNull("cntx");
			var connection = cntx.Environment.GetData<DAL.Entities.IConnection>("ConnectionEntity");
			var db = cntx.Environment.GetData<ITaxDalFacade>("DalFacade");
			var message = cntx.Environment.GetData<DAL.Entities.IMessage>("CurrentMessage");
			var checkAsViewed = cntx.Environment.GetData<bool>("CheckAsViewedAcceptConfirm");
			var checker = cntx.Environment.GetData<Signature.ISignatureChecker>("SignatureChecker");
			var setting = cntx.Environment.GetData<ITaxSettingsService>("ApplicationSettings");
			var statistic = cntx.Environment.GetData<LogicLayer.ReportingStatistic.ITaxReportingStatisticRepository>("ReportingStatistic");
			DAL.Entities.IDocument topDoc = db.Repositories.DocumentRepository.GetTopDocumentFor(message);

			// For a company in Represented mode, statistics are booked against the first available
			// connection on the top document's route, and First throws if there is none.
			// Signatures are still saved with the incoming connection.
			DAL.Entities.IConnection actualConnection = (connection.Company.RepresentativeMode == LANBEREL.Repository.Enums.RepresentativeModeEnum.Represented) ? 
				db.Repositories.ConnectionRepository.Query(new DAL.QueryObjects.ConnectionQueryParam {
					IsAvailable = true,
					RouteIdentifier = topDoc.RelatedRoute.Identifier.ToString()
				}).First() : connection;
			// SaveDocument also sets topDoc.TaxDepartmentConfirmDate, so it must run before topDoc
			// is saved below.
			DAL.Entities.IDocument contDoc = SaveDocument(connection, db, message, topDoc, cntx.InputBuilder, checker, setting);
			contDoc.Viewed = message.Viewed = checkAsViewed;
			if (topDoc.IsInfoRequest)
			{
				topDoc.AcceptState = DocumentAcceptState.Accepted;
			}
			// A viewed top document loses that flag only when the confirmation itself is not
			// auto-marked as viewed, and the statistics counter is told so it follows the change.
			if (!checkAsViewed && topDoc.Viewed)
			{
				topDoc.Viewed = false;
				statistic.UpdateCounterOnViewedChanged(actualConnection.Company, topDoc);
			}

			topDoc.IsError = false;
			// Publishes the content type in the environment for later actions of the same flow.
			cntx.Environment.PutData("DocumentType", DocumentContentType.СообщениеОПодтверждении);
			db.Repositories.DocumentRepository.Save(topDoc);
			db.Repositories.DocumentRepository.Save(contDoc);
			statistic.AddIncomingTransaction(actualConnection.Company, contDoc);
		}

		private static DAL.Entities.IDocument SaveDocument(DAL.Entities.IConnection connection, ITaxDalFacade db, DAL.Entities.IMessage message, DAL.Entities.IDocument topDoc, IPackageBuilder bu, Signature.ISignatureChecker checker, ITaxSettingsService settings)
		{
			var docInfo = bu.PackageXml.FindDocumentByType("извещениеОПолучении");
			if (docInfo == null)
			{
				Helper.RaiseException(Text.Context_Processing, string.Format(Text.ErrCantFindFileDocByType, "извещениеОПолучении"), null);
			}
			// The package file named in the package XML is deserialized as AcceptNotificationXml,
			// and its note date becomes the top document's confirmation date.
			var doc = bu.Package[docInfo.File.Name].To<AcceptNotificationXml>();
			topDoc.TaxDepartmentConfirmDate = doc.Document.Note.DateTime;
			DAL.Entities.IDocument docEntity = TaxTransportHelper.SaveIncomingDocument(
				bu.Package, docInfo, topDoc, message, db, DocumentContentType.СообщениеОПодтверждении);
			TaxTransportHelper.SaveSignatures(db, connection, bu, docInfo, docEntity, checker, settings);
			return docEntity;
		}
	}
}
