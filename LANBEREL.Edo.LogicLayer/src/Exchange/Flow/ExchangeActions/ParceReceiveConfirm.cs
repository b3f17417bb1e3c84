/*
 * Turns the XML bytes of an operator confirmation into a ReceiveConfirm document that is not
 * marked viewed. The bytes are deserialized only to read the file identifier, which becomes the
 * name with an .xml suffix, or an empty name when absent. The same name is used as the original
 * name, and the description is empty. The document is linked to the connection, contracting party,
 * message and transaction set up in the base class.
 */
using System;
using System.IO;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format.PDPOL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    /// <summary>
    /// Подтверждение оператора
    /// </summary>
    public class ParceReceiveConfirm : ParceDocument
    {
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            using (var xmlStream = new MemoryStream(mainDocContent))
            {
                var confirm = SerializationService.Deserialize<Файл>(xmlStream);

                string name = confirm.ИдФайл.IsNotNull() ? string.Format("{0}.xml", confirm.ИдФайл) : string.Empty;
                var document = _docRep.CreateNew().Configure(name, name, string.Empty, DateTime.UtcNow, DocumentType.ReceiveConfirm, false)
                               .AssociateWithConnection(_targetConn)
                               .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                               .AssociateMessage(_targetMessage)
                               .AssociateWithTransaction(_targetTransaction)
                               .Done();

                document.ClearContent();
                // The original bytes become the content, so the stored file matches what was
                // received byte for byte.
                document.Content.WriteData(mainDocContent);

                return document;
            }
        }
    }
}
