/*
 * Turns the XML bytes of a clarification notice into a NoteOfClarification document. The bytes are
 * deserialized only to read the file identifier, which names the document. The document is linked
 * to the connection, contracting party, message and transaction held by the base class, and it
 * stores the original bytes unchanged. ModifyExchange then removes from the exchange's related
 * transactions every transaction of type UVUTOCH, NaznIzm or KPrinVnUTOCH.
 */
using System;
using System.IO;
using System.Linq;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format.UVUTOCH;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    /// <summary>
    /// Уведомление об уточнении
    /// </summary>
    public class ParceNoteClarification : ParceDocument
    {
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            using (var xmlStream = new MemoryStream(mainDocContent))
            {
                var note = SerializationService.Deserialize<Файл>(xmlStream);

                // For example, an identifier ABC gives the name ABC.xml. A null identifier gives
                // an empty name, which is used both as the name and as the original name.
                string name = note.ИдФайл.IsNotNull() ? string.Format("{0}.xml", note.ИдФайл) : string.Empty;

                var document = _docRep.CreateNew().Configure(name, name, string.Empty, DateTime.UtcNow, DocumentType.NoteOfClarification,
                    false)
                    .AssociateWithConnection(_targetConn)
                    .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                    .AssociateMessage(_targetMessage)
                    .AssociateWithTransaction(_targetTransaction)
                    .Done();

                document.ClearContent();
                // The received bytes are stored as they are, not re-serialized from the parsed
                // object.
                document.Content.WriteData(mainDocContent);

                return document;
            }
        }

        protected override void ModifyExchange(IDocument mainDocument)
        {
            // The matching transactions are collected into an array first, so the filter is
            // evaluated once before the collection is replaced.
            var trToRemove = _targetExchange.RelatedTransactions.Where(t => t.Type == TransactionType.UVUTOCH
                || t.Type == TransactionType.NaznIzm || t.Type == TransactionType.KPrinVnUTOCH).ToArray();

            // Except also removes duplicates among the remaining transactions, because it returns
            // distinct elements.
            _targetExchange.RelatedTransactions = _targetExchange.RelatedTransactions.Except(trToRemove).ToArray();
        }
    }
}
