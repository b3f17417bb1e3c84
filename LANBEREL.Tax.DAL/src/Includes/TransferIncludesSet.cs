/*
 * Supplies transfer includes. Only content inclusion exists, and it is built as a new generic
 * include on each read.
 */
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    class TransferIncludesSet : ITransferIncludesSet
    {
        public IInclude<ITransfer> IncludeContent { get { return new IncludeContent<ITransfer>(); } }
    }
}
