/*
 * When the incoming package holds a "уведомлениеОбОтказе", deletes the first waiting,
 * non-attachment ИзвещениеОНепрохожденииКонтроля related to the message's top document. Without
 * that document in the package, nothing changes. No document is saved and no output package is
 * produced.
 */
using System.Linq;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Transport.Processing
{
	internal class CompleteStatementAction : Action
	{
		public override void Execute(ActionContext cntx)
		{
			cntx.NotNull("cntx");
			var connection = cntx.Environment.GetData<IConnection>("ConnectionEntity");
			var db = cntx.Environment.GetData<ITaxDalFacade>("DalFacade");
			var message = cntx.Environment.GetData<IMessage>("CurrentMessage");
			IDocument topDoc = db.Repositories.DocumentRepository.GetTopDocumentFor(message);
			SaveDocument(connection, db, topDoc, cntx.InputBuilder);
		}

		private void SaveDocument(IConnection connection, ITaxDalFacade db, IDocument topDoc, IPackageBuilder bu)
		{
			var docInfo = bu.PackageXml.FindDocumentByType("уведомлениеОбОтказе");
			if (docInfo != null)
			{
				var param = new TaxDocumentQueryParam
				{
					IsWaiting = true,
					RelatedForDocument = topDoc,
					IsAttachment = false,
					DocumentContentTypes = new[] { DocumentContentType.ИзвещениеОНепрохожденииКонтроля }
				};
				// FirstOrDefault limits this to at most one deletion, and when no match is found
				// nothing is deleted.
				IDocument old = db.Repositories.DocumentRepository.Query(param).FirstOrDefault();
				if (old.IsNotNull()) db.Repositories.DocumentRepository.Delete(old);
			}
		}
	}
}
