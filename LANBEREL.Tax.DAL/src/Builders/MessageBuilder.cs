/*
 * Fluent builder for an IMessage. It links the message to its connection.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.DAL.Builders
{
    public class MessageBuilder : BaseEntityBuilder<IMessage>, IMessageBuilder
    {
        public MessageBuilder(IMessage message) : base(message)
        {
            // The message ID starts out as the entity's Identifier in string form.
            _entity.MessageID = _entity.Identifier.ToString();
        }

        public IMessageBuilder ForConnection(IConnection relatedConnection)
        {
            _entity.RelatedConnection = relatedConnection;
            return this;
        }
    }
}
