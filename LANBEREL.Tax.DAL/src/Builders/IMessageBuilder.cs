/*
 * Generic entity builder for mail messages, plus a fluent step linking the message to a
 * connection.
 */
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.DAL.Builders
{
    public interface IMessageBuilder : IEntityBuilder<IMessage>
    {
        IMessageBuilder ForConnection(IConnection relatedConnection);
    }
}
