/*
 * Note-of-clarification processor for the seller's ON_SCHFDOPPR_1_995_01_05_01_05 document.
 * GetDocument picks the first SellerTitle document across all related transactions. BodyOfDocument
 * copies the source file's ИдФайл and its СвСчФакт date and number into the note's ДанПолучДок.
 */
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format.ON_SCHFDOPPR_1_995_01_05_01_05;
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
using System.Linq;
using ДанПолучДок = Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточДанПолучДок;
using Файл = Edo.Repository.Xml.Format.UVUTOCH.Файл;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
	internal sealed class SellerNoteOfClarificationCreateProcessor : NoteOfClarificationCreateProcessor<global::Edo.Repository.Xml.Format.ON_SCHFDOPPR_1_995_01_05_01_05.Файл>
	{
		public SellerNoteOfClarificationCreateProcessor(IEdoDalFacade dalFacade, IVariableResources varResources, ISerializationService serializationService, IDocumentTransformFactory docNameFactory, string rejectionReason)
			: base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
		{
		}

		public override IDocument GetDocument(IDocumentExchange docExchange)
		{
			// Returns null when no related transaction holds a SellerTitle document.
			return docExchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments).FirstOrDefault(d => d.Type == DocumentType.SellerTitle);
		}

		public override void BodyOfDocument(Файл noteBody, global::Edo.Repository.Xml.Format.ON_SCHFDOPPR_1_995_01_05_01_05.Файл invoiceDocObjRep)
		{
			// Overwrites ДанПолучДок on an existing Документ.СвУведУточ, which must be non-null.
			// Date and number are taken through With.
			noteBody.Документ.СвУведУточ.ДанПолучДок = new ДанПолучДок{

				НаимДок = invoiceDocObjRep.ИдФайл,
				ДатаСФ = invoiceDocObjRep.Документ.СвСчФакт.With(s => s.ДатаСчФ),
				НомСФ = invoiceDocObjRep.Документ.СвСчФакт.With(s => s.НомерСчФ),
			};
		}

	}
}
