using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Repositories
{
    /// <summary>
    /// Repository for <see cref="ITransfer">transfers</see>
    /// </summary>
    public interface ITransferRepository : IQueryObjectRepository<ITransfer, ITransferBuilder, TaxTransferQueryParam>
    {
        /// <summary>
        /// Create transfer for incoming communication and place to database
        /// </summary>
        /// <param name="connection">sender info</param>
        /// <returns>TransferInfo</returns>
        ITransfer CreateIncomingTransfer(IConnection connection);

        /// <summary>
        /// Create transfer for outgoing op
        /// </summary>
        /// <param name="msg">materials</param>
        /// <returns>TransferInfo</returns>
        ITransfer CreateOutgoingTransfer(IMessage msg);

        /// <summary>
        /// Moving content of transfers from the transfer-designated directory to
        /// the DMS-designated directory.
        /// </summary>
        void MoveContentToFiles(string companyIdentifier, string transferIdentifier);
    }
}
