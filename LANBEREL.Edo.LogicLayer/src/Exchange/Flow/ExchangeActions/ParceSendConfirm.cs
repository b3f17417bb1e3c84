/*
 * Turns the XML bytes of a send-date confirmation into a SendConfirm document linked to the base
 * class's connection, contracting party, message and transaction. The name comes from the file
 * identifier with an .xml suffix, or is empty when there is no identifier.
 */
using System;
using System.IO;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format.PDOTPR;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    /// <summary>
    ///  Подтверждение даты отправки
    /// </summary>
    public class ParceSendConfirm : ParceDocument
    {
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            using (var xmlStream = new MemoryStream(mainDocContent))
            {
                var confirm = SerializationService.Deserialize<Файл>(xmlStream);

                string name = confirm.ИдФайл.IsNotNull() ? string.Format("{0}.xml", confirm.ИдФайл) : string.Empty;
                // The last argument is the viewed flag, as the copy activity's Configure call
                // shows. Passing true means this confirmation is created already marked viewed,
                // unlike the other parsed confirmations, which pass false.
                var document = _docRep.CreateNew().Configure(name, name, string.Empty, DateTime.UtcNow, DocumentType.SendConfirm, true)
                               .AssociateWithConnection(_targetConn)
                               .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                               .AssociateMessage(_targetMessage)
                               .AssociateWithTransaction(_targetTransaction)
                               .Done();

                document.ClearContent();
                // The received bytes are stored unchanged as the document content.
                document.Content.WriteData(mainDocContent);

                return document;
            }
        }
    }
}
