/*
 * Turns received document bytes into a document entity of type EXTENSION_MOTP. The XML root
 * element decides which format the bytes are deserialized as, only to read the file identifier
 * used for the name. The document is linked to the connection, counterparty, message and
 * transaction held by the base class, and its content is the original bytes unchanged.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Edo.Repository.Xml.Format.PDPOL;
using Edo.Repository.Xml.Format.TechnologicalReceipt;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    public class ParceMotpReceiveConfirm : ParceDocument
    {
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            using (MemoryStream memStream = new MemoryStream(mainDocContent))
            {
                string fileName = string.Empty;
                // поиск идентификатора
                string rootElement = XElement.Load(XmlReader.Create(memStream)).Name.LocalName.ToString();
                // XElement.Load has read the stream to its end, so it must be rewound or
                // deserialization would start past the data.
                memStream.Position = 0;
                if (rootElement == "TechnologicalReceipt")
                {
                    TechnologicalReceipt tr = SerializationService.Deserialize<TechnologicalReceipt>(memStream);
                    // For example, resultDocId "R1" gives the name "R1.xml"; a null id leaves the
                    // name empty.
                    fileName = tr.resultDocId.IsNotNull() ? string.Format("{0}.xml", tr.resultDocId) : string.Empty;
                }
                else
                {
                    // Any root other than TechnologicalReceipt is deserialized as Файл.
                    Файл iFile = SerializationService.Deserialize<Файл>(memStream);
                    fileName = iFile.ИдФайл.IsNotNull() ? string.Format("{0}.xml", iFile.ИдФайл) : string.Empty;
                }

                // The same file name is used for both name fields, and the date is taken in UTC.
                IDocument cDoc = _docRep.CreateNew().Configure(fileName, fileName, string.Empty, DateTime.UtcNow, DocumentType.EXTENSION_MOTP, false)
                    .AssociateWithConnection(_targetConn).AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                    .AssociateMessage(_targetMessage).AssociateWithTransaction(_targetTransaction).Done();

                // The content is cleared first so that only the received bytes remain, written as
                // they arrived.
                cDoc.ClearContent();
                cDoc.Content.WriteData(mainDocContent);
                return cDoc;
            }
        }
    }
}
