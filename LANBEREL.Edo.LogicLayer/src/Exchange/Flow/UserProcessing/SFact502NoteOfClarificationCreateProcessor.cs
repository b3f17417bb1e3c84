/*
 * Note-of-clarification processor for ON_SFAKT_1_897_01_05_02_01 documents. GetDocument selects
 * the exchange's first Redefinition-typed document. BodyOfDocument copies identifying data from
 * the already deserialized source file into the note: НаимДок from ИдФайл, and the date and number
 * from СвСчФакт.
 */
using Edo.Repository.Xml.Format.ON_NSCHFDOPPR_1_997_01_05_01_03;
using Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_02_01;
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
using System.Linq;
using Edo.Repository.Xml;
using ДанПолучДок = Edo.Repository.Xml.Format.UVUTOCH.ФайлДокументСвУведУточДанПолучДок;
using Файл = Edo.Repository.Xml.Format.UVUTOCH.Файл;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
	using LANBEREL.Edo.Repository.Enums;

	internal sealed class SFact502NoteOfClarificationCreateProcessor : NoteOfClarificationCreateProcessor<global::Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_02_01.Файл>
	{
		public SFact502NoteOfClarificationCreateProcessor(IEdoDalFacade dalFacade, IVariableResources varResources, ISerializationService serializationService, IDocumentTransformFactory docNameFactory, string rejectionReason)
			: base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
		{
		}

		public override IDocument GetDocument(IDocumentExchange docExchange)
		{
			// Searches the documents of all related transactions in order and returns null when
			// none has type Redefinition.
			return docExchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments).FirstOrDefault(d => d.Type == DocumentType.Redefinition);
		}

		public override void BodyOfDocument(Файл noteBody, global::Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_02_01.Файл invoiceDocObjRep)
		{
			// Replaces any existing ДанПолучДок. noteBody.Документ.СвУведУточ must already exist,
			// or the assignment throws NullReferenceException. Date and number are read through
			// With.
			noteBody.Документ.СвУведУточ.ДанПолучДок = new ДанПолучДок{

				НаимДок = invoiceDocObjRep.ИдФайл,
				ДатаСФ = invoiceDocObjRep.Документ.СвСчФакт.With(s => s.ДатаСчФ),
				НомСФ = invoiceDocObjRep.Документ.СвСчФакт.With(s => s.НомерСчФ),
			};
		}
	}
}
