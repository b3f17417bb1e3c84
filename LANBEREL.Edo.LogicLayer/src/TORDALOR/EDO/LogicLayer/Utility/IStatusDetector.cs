/*
 * Derives a document's statement status from the document, short exchange info and the attachment
 * status.
 */
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;

namespace TORDALOR.EDO.LogicLayer.Utility
{
    public interface IStatusDetector
    {
        EdoStatementStatus Get(IEdoExchangeMember document,
            ExchangeShortInfo exchange,
            AttachmentStatus attachStatus);
    }
}
