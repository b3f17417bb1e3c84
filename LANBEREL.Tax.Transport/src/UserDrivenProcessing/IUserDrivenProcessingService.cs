/*
 * Declares a factory of per-connection document processors that accept documents, or reject them
 * with a reason.
 */
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Transport.UserDrivenProcessing
{
    public interface IUserDrivenProcessingService
    {
        IDocumentUserProcessor Accept(IConnection targetConnection);
        IDocumentUserProcessor Reject(IConnection targetConnection, string reason);
    }
}
