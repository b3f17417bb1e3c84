/*
 * Note-of-clarification processor for ON_NSCHFDOPPR_1_997_01_05_01_03 documents, whose document
 * type is chosen at construction. GetDocument finds the first related document of that type.
 * BodyOfDocument fills the note's ДанПолучДок from the source file's ИдФайл and its СвСчФакт date
 * and number.
 */
using System.Linq;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format.ON_NSCHFDOPPR_1_997_01_05_01_03;
using Edo.Repository.Xml.Format.UVUTOCH;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;

using Файл = Edo.Repository.Xml.Format.ON_NSCHFDOPPR_1_997_01_05_01_03.Файл;
using ДанПолучДок = Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточДанПолучДок;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
	using LANBEREL.Edo.Repository.Enums;

	internal sealed class SFactDOPNoteOfClarificationCreateProcessor : NoteOfClarificationCreateProcessor<Файл>
	{
		/// <summary>
		/// Assigned only in the constructor and used only by GetDocument.
		/// </summary>
		private DocumentType _documentType;

		public SFactDOPNoteOfClarificationCreateProcessor(IEdoDalFacade dalFacade, IVariableResources varResources, ISerializationService serializationService, IDocumentTransformFactory docNameFactory, string rejectionReason, DocumentType documentType)
			: base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
		{
			_documentType = documentType;
		}

		public override IDocument GetDocument(IDocumentExchange docExchange)
		{
			return docExchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments).FirstOrDefault(d => d.Type == _documentType);
		}

		/// <summary>
		/// Here the alias Файл is the source invoice type, and the note is the fully qualified
		/// UVUTOCH.Файл. This is the reverse of the sibling processors. Any existing ДанПолучДок is
		/// overwritten, and Документ.СвУведУточ must be non-null.
		/// </summary>
		public override void BodyOfDocument(global::Edo.Repository.Xml.Format.UVUTOCH.Файл noteBody, Файл invoiceDocObjRep)
		{
			noteBody.Документ.СвУведУточ.ДанПолучДок = new ДанПолучДок{

				НаимДок = invoiceDocObjRep.ИдФайл,
				ДатаСФ = invoiceDocObjRep.Документ.СвСчФакт.With(s => s.ДатаСчФ),
				НомСФ = invoiceDocObjRep.Документ.СвСчФакт.With(s => s.НомерСчФ),
			};
		}
	}
}
