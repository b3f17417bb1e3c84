/*
 * Stores an incoming MotpSendConfirm package as a document. The main content is written, after
 * clearing, into a new MotpSendConfirm-typed document with a fixed name. The document is linked to
 * the current connection, contracting party, message and transaction. Only CreateDocument is
 * overridden.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using System;
    using Edo.DAL.Builders;
    using Edo.DAL.Entities;
    using Edo.Repository.Enums;
    using UnitOfWork;
    using LANBEREL.Utility.Extensions;

    public class ParceMotpSendConfirm : ParceDocument
    {
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            // Because the name is fixed, every such document gets the same stored and original
            // name, whatever its content.
            var filename = "MotpSendConfirm.txt";
            IDocument newDocument = _docRep.CreateNew()
                                              .Configure(filename,
                                                         filename,
                                                         string.Empty,
                                                         DateTime.UtcNow,
                                                         DocumentType.MotpSendConfirm,
                                                         false)
                                              .AssociateWithConnection(_targetConn)
                                              .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                                              .AssociateMessage(_targetMessage)
                                              .AssociateWithTransaction(_targetTransaction).Done();
            // The content is cleared before writing, so only the given bytes remain.
            newDocument.ClearContent();
            newDocument.Content.WriteData(mainDocContent);
            return newDocument;
        }
    }
}
