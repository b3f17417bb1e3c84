/*
 * Turns the XML bytes of a receipt notice into a NoteConfirm document. The file identifier names
 * the document, with an .xml suffix, or the name is empty when there is no identifier. The
 * document is not marked viewed, is linked to the base class's connection, contracting party,
 * message and transaction, and keeps the original bytes as its content. The action runs only when
 * the incoming package lists a document whose type code equals NoteConfirm, and it reports itself
 * as a separated transaction.
 */
using System;
using System.IO;
using System.Linq;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format.IZVPOL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    /// <summary>
    /// Извещение о получении
    /// </summary>
    public class ParceNoticeReceiveConfirm : ParceDocument
    {
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            using (var xmlStream = new MemoryStream(mainDocContent))
            {
                var note = SerializationService.Deserialize<Файл>(xmlStream);

                string name = note.ИдФайл.IsNotNull() ? string.Format("{0}.xml", note.ИдФайл) : string.Empty;

                var document = _docRep.CreateNew().Configure(name, name, string.Empty, DateTime.UtcNow, DocumentType.NoteConfirm, false)
                    .AssociateWithConnection(_targetConn)
                    .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                    .AssociateMessage(_targetMessage)
                    .AssociateWithTransaction(_targetTransaction)
                    .Done();

                document.ClearContent();
                document.Content.WriteData(mainDocContent);

                return document;
            }
        }

        protected override bool CanExecute()
        {
            // The comparison uses the integer value of NoteConfirm, so the package's type codes
            // must use the same numbering as the DocumentType enum.
            return Context.InputBuilder.PackageDescription.Documents
                .Any(d => d.DocumentTypeCode == (int)DocumentType.NoteConfirm);
        }

        /// <summary>
        /// Returns true, so the base ParceDocument treats this notice as a separated transaction.
        /// </summary>
        protected override bool IsSeparatedTransaction
        {
            get { return true; }
        }

    }
}
