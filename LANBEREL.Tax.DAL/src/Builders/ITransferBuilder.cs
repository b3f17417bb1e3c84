/*
 * Generic entity builder for transfers, with a fluent step that links the transfer to a
 * connection.
 */
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.DAL.Builders
{
    public interface ITransferBuilder : IEntityBuilder<ITransfer>
    {
        ITransferBuilder ForConnection(IConnection relatedConnection);
    }
}
