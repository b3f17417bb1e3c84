/*
 * Builds the clarification-note body for an ordinary invoice. The base class creates the note,
 * deserializes the picked Debtor document's content as InvoiceFile and calls BodyOfDocument.
 * BodyOfDocument copies the source file identifier, invoice date and invoice number into the note.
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
using InvoiceFile = Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01.Файл;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    /// <summary>
    /// The corrective-invoice counterpart is CorSFactNoteOfClarificationCreateProcessor; this class
    /// reads the СвСчФакт block instead.
    /// </summary>
    internal sealed class SFactNoteOfClarificationCreateProcessor : NoteOfClarificationCreateProcessor<InvoiceFile>
    {
        public SFactNoteOfClarificationCreateProcessor(IEdoDalFacade dalFacade, IVariableResources varResources, 
                                                       ISerializationService serializationService, 
                                                       IDocumentTransformFactory docNameFactory, 
                                                       string rejectionReason)
            : base(
                dalFacade, varResources, serializationService, docNameFactory,
                rejectionReason)
        {
        }

        /// <summary>
        /// Takes the first Debtor document across all related transactions that remain after the
        /// base class has removed a created AcknowledgedNoteOfClarification transaction.
        /// </summary>
        public override IDocument GetDocument(IDocumentExchange docExchange)
        {
            return
                docExchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments)
                           .FirstOrDefault(d => d.Type == DocumentType.Debtor);
        }


        /// <summary>
        /// Called after the common note is built, so СвУведУточ already exists.
        /// </summary>
        public override void BodyOfDocument(Файл noteBody, InvoiceFile invoiceDocObjRep)
        {
            // Overwrites ДанПолучДок with the source file's ИдФайл and with the date and number
            // read through With from СвСчФакт.
            noteBody.Документ.СвУведУточ.ДанПолучДок = new ФайлДокументСвУведУточДанПолучДок
                                                        {
                                                            НаимДок = invoiceDocObjRep.ИдФайл,
                                                            ДатаСФ =
                                                                invoiceDocObjRep.Документ.СвСчФакт
                                                                                .With(s => s.ДатаСчФ),
                                                            НомСФ =
                                                                invoiceDocObjRep.Документ.СвСчФакт.
                                                                                 With(
                                                                                     s => s.НомерСчФ)
                                                        };
        }
    }
}
