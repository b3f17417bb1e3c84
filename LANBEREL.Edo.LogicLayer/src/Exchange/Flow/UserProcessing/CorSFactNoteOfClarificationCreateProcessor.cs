/*
 * Builds the clarification-note body for a corrective invoice. The base class creates the note,
 * deserializes the picked document's content as CorInvoiceFile and hands it to BodyOfDocument,
 * which records the source file identifier, invoice date and invoice number.
 */
using System.Linq;
using Edo.Repository.Xml.Format.UVUTOCH;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;
using CorInvoiceFile = Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03.Файл;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    /// <summary>
    /// It differs from SFactNoteOfClarificationCreateProcessor only in the source document type it
    /// picks and in reading the СвКСчФ block instead of СвСчФакт.
    /// </summary>
    internal sealed class CorSFactNoteOfClarificationCreateProcessor : NoteOfClarificationCreateProcessor<CorInvoiceFile>
    {
        /// <summary>
        /// All arguments pass unchanged to the base class, where rejectionReason becomes the note
        /// text (ТекстУведУточ).
        /// </summary>
        public CorSFactNoteOfClarificationCreateProcessor(IEdoDalFacade dalFacade,
                                                          IVariableResources varResources,
                                                          ISerializationService serializationService,
                                                          IDocumentTransformFactory docNameFactory,
                                                          string rejectionReason)
            : base(
                dalFacade, varResources, serializationService, docNameFactory,
                rejectionReason)
        {
        }

        /// <summary>
        /// Picks the first CorrectPiDocument, the received corrective invoice whose form code and
        /// version chose this processor, across all related transactions; the base class reads
        /// its creation date, name, signature and content, so a null here fails in CreateDocument.
        /// </summary>
        public override IDocument GetDocument(IDocumentExchange docExchange)
        {
            return
                docExchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments)
                   .FirstOrDefault(d => d.Type == DocumentType.CorrectPiDocument);
        }

        /// <summary>
        /// Runs from the generic base's ModifyNoteContent after CreateDocument has built the common
        /// note, so noteBody.Документ.СвУведУточ already exists here.
        /// </summary>
        public override void BodyOfDocument(Файл noteBody, CorInvoiceFile invoiceDocObjRep)
        {
            // Replaces ДанПолучДок with a new block: the received file's ИдФайл plus the invoice
            // date and number read through With from the corrective invoice's СвКСчФ block.
            noteBody.Документ.СвУведУточ.ДанПолучДок = new ФайлДокументСвУведУточДанПолучДок
                                                        {
                                                            НаимДок = invoiceDocObjRep.ИдФайл,
                                                            ДатаСФ =
                                                                invoiceDocObjRep.Документ.СвКСчФ
                                                                                .With(s => s.ДатаСчФ),
                                                            НомСФ =
                                                                invoiceDocObjRep.Документ.СвКСчФ.
                                                                                 With(
                                                                                     s => s.НомерСчФ)
                                                        };
        }
    }
}
