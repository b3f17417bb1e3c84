/*
 * Converts between IMessage business objects and Message rows of the LINQ to SQL data context, in
 * both directions. Writing copies the scalar fields, resolves the parent message and the
 * connection by querying the context on their string identifiers, stores four booleans as message
 * flags, and finally hands the message content to a subclass hook. Reading fills a
 * ProxyMessageEntity whose MIME and zip content come through callbacks to subclass getters, maps
 * the parent message chain recursively and converts the connection with an injected mapper.
 * Subclasses decide where content lives, so this class never touches content bytes itself.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using System.Linq;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    abstract class AbstractMessageMapper : LinqToSqlMapper<IMessage, Message, EdoDataContext>
    {
        /// <summary>
        /// Turns the stored Connection row back into a business connection when reading; writing
        /// resolves the row from the data context instead.
        /// </summary>
        private IRepositoryMapper<IConnection, Connection> _connectionMapper;
        #region IRepositoryMapper<Edo_Message,IMessage> Members

        public override void MapBusinesToStorage(IMessage bEntity, Message sEntity)
        {
            // Guids are kept in their string form, and the lookups below match rows by comparing
            // against Identifier.ToString().
            sEntity.Identifier = bEntity.Identifier.ToString();
            if (bEntity.TopMessage.IsNotNull())
            {
                // With no parent on the business side the stored link is left as it is; otherwise
                // the parent row is found by its string identifier, and if no row matches,
                // FirstOrDefault sets the link to null.
                var topMessage = this.DataContext.Messages.FirstOrDefault(c => c.Identifier == bEntity.TopMessage.Identifier.ToString());
                sEntity.TopMessage = topMessage;
            }

            // The connection is dereferenced without a check, so a business message without a
            // connection throws here.
            var connectionIdentifier = bEntity.Connection.Identifier.ToString();
            var connection  = this.DataContext.Connections.FirstOrDefault(c => c.Identifier == connectionIdentifier);
            sEntity.Connection = connection;
            sEntity.Subject = bEntity.Subject;
            sEntity.ToEmail = bEntity.ToMail;
            sEntity.ToName = bEntity.ToName;
            sEntity.BodyText = bEntity.BodyText;
            sEntity.XMessageID = bEntity.XMessageID;
            sEntity.RemoteMessageId = bEntity.RemoteMessageId;
            sEntity.BodyText = bEntity.BodyText;
            sEntity.ContentDispositionFileName = bEntity.ContentDispositionFileName;
            sEntity.CreateDate = bEntity.CreateDate;
            sEntity.Direction = (byte) bEntity.Direction;
            sEntity.FromEmail = bEntity.FromMail;
            sEntity.FromName = bEntity.FromName;
            sEntity.SendingStatus = bEntity.SendingStatus;
            // Each boolean is written through SetFlags against its own MessageFlags member and
            // read back with GetFlags in the opposite direction.
            sEntity.SetFlags(Enums.MessageFlags.Parsed, bEntity.IsParsed);
            sEntity.SetFlags(Enums.MessageFlags.Processed, bEntity.IsProcessed);
            sEntity.SetFlags(Enums.MessageFlags.Error, bEntity.IsError);
            sEntity.SetFlags(Enums.MessageFlags.Hiden, bEntity.IsHidden);

            // Content is mapped last because a subclass may build storage locations from fields
            // set above, such as Connection, Identifier, Direction and CreateDate.
            MapMessageContentToStorage(bEntity,sEntity);
        }

        public override void MapStorageToBusines(Message sEntity, IMessage bEntity)
        {
            // new Guid throws FormatException when the stored string is not a valid Guid.
            bEntity.Identifier = new Guid(sEntity.Identifier);

            bEntity.Subject = sEntity.Subject;
            bEntity.ToMail = sEntity.ToEmail;
            bEntity.ToName = sEntity.ToName;
            bEntity.BodyText = sEntity.BodyText;
            bEntity.XMessageID = sEntity.XMessageID;
            bEntity.RemoteMessageId = sEntity.RemoteMessageId;
            bEntity.BodyText = sEntity.BodyText;
            bEntity.ContentDispositionFileName = sEntity.ContentDispositionFileName;
            bEntity.CreateDate = sEntity.CreateDate;
            // Direction travels as a byte and is cast back to the enum; a byte with no named
            // member still casts without error.
            bEntity.Direction = (MessageDirection)sEntity.Direction;
            bEntity.FromMail = sEntity.FromEmail;
            bEntity.FromName = sEntity.FromName;
            bEntity.SendingStatus = sEntity.SendingStatus;
            bEntity.IsParsed = sEntity.GetFlags(Enums.MessageFlags.Parsed, true);
            bEntity.IsProcessed = sEntity.GetFlags(Enums.MessageFlags.Processed, true);
            bEntity.IsError = sEntity.GetFlags(Enums.MessageFlags.Error, true);
            bEntity.IsHidden = sEntity.GetFlags(Enums.MessageFlags.Hiden, true);
            // The foreign-key value is tested rather than the association; the overload below
            // builds a new proxy for the parent, which maps its own parent in turn, so the whole
            // ancestor chain is loaded.
            if (sEntity.TopMessageID.HasValue)
            {
                bEntity.TopMessage = this.MapStorageToBusines(sEntity.TopMessage);
            }

            bEntity.Connection = _connectionMapper.MapStorageToBusines(sEntity.Connection);
            
        }

        protected abstract void MapMessageContentToStorage(IMessage bEntity, Message sEntity);

        protected abstract void MapMessageContentFromStore(Message sEntity, IMessage bEntity);

        protected abstract byte[] GetMessageMimeFromStore(Message sEntity);
        protected abstract byte[] GetMessageZipFromStore(Message sEntity);

        #endregion

        public AbstractMessageMapper(IRepositoryMapper<IConnection, Connection> connectionMapper, Func<EdoDataContext> context)
            :base(context)
        {
            _connectionMapper = connectionMapper;
        }

        #region IRepositoryMapper<Edo_Message,IMessage> Members

        public override IMessage MapStorageToBusines(Message sEntity)
        {
            // The proxy gets two callbacks that write this row's MIME and zip bytes into a
            // supplied stream; this method itself never invokes them.
            var mess = new ProxyMessageEntity(s => s.WriteData(this.GetMessageMimeFromStore(sEntity)), s=>s.WriteData(this.GetMessageZipFromStore(sEntity)));
            MapStorageToBusines(sEntity, mess);
            

            return mess;
        }


        #endregion
    }
}
