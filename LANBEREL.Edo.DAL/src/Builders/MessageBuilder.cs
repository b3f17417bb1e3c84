/*
 * Builds a message in two stages. The nine-argument Configure copies connection, direction,
 * subject, sender, recipient, date and body onto the entity. Then SetTopMessage links a parent
 * message, or IsTopMessage leaves the link unchanged; either call ends the chain.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Repository.DAL.Builders;
using System;

namespace LANBEREL.Edo.DAL.Builders
{
    public class MessageBuilder : BaseEntityBuilder<IMessage>, IMessageBuilder, IConfiguredMessage
    {
        public MessageBuilder(IMessage mess) : base(mess)
        {
            
        }

        /// <summary>
        /// Parameterless overload that sets nothing and only moves to the second stage. It is not
        /// part of IMessageBuilder, so it is reachable only through a MessageBuilder reference.
        /// </summary>
        public IConfiguredMessage Configure()
        {
            return this;
        }

        public IEntityBuilder<IMessage> SetTopMessage(IMessage topMessage)
        {
            _entity.TopMessage = topMessage;
            return this;
        }

        /// <summary>
        /// Sets nothing, so TopMessage keeps whatever value the entity already had; this call only
        /// closes the chain.
        /// </summary>
        public IEntityBuilder<IMessage> IsTopMessage()
        {
            return this;
        }

        public IConfiguredMessage Configure(IConnection connection, MessageDirection direction, string subject, string fromName,
                                            string fromMail, string toName, string toMail, DateTime createDate, string bodyText)
        {
            _entity.Connection = connection;
            _entity.Direction = direction;
            _entity.Subject = subject;
            _entity.FromName = fromName;
            _entity.FromMail = fromMail;
            _entity.ToName = toName;
            _entity.ToMail = toMail;
            _entity.CreateDate = createDate;
            _entity.BodyText = bodyText;
            return this;
        }
    }
}
