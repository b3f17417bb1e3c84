/*
 * Note-of-clarification processor that locates its source document by a DocumentType supplied at
 * construction, so a single class serves any document type. Every other step is inherited from the
 * non-generic NoteOfClarificationCreateProcessor.
 */
using System.Linq;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format.UVUTOCH;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;
using Файл = Edo.Repository.Xml.Format.UVUTOCH.Файл;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
	internal class CommonNoteOfClarificationCreateProcessor : NoteOfClarificationCreateProcessor
	{
		private readonly DocumentType _documentType;
		public CommonNoteOfClarificationCreateProcessor(IEdoDalFacade dalFacade, IVariableResources varResources, ISerializationService serializationService, IDocumentTransformFactory docNameFactory, string rejectionReason, DocumentType documentType)
			: base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
		{
			_documentType = documentType;
		}

		public override IDocument GetDocument(IDocumentExchange docExchange)
		{
			// Flattens the documents of all related transactions in enumeration order and returns
			// the first one whose type matches. Returns null if none matches.
			return docExchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments).FirstOrDefault(d => d.Type == _documentType);
		}

	}
}
