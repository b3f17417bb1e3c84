/*
 * Converts messages between the business IMessage and the LINQ to SQL Message row, and leaves the
 * MIME and zip payloads to subclass hooks. Writing copies header fields, resolves the connection
 * and the top message by identifier string against the data context, then calls the content hook
 * last. Reading has two paths: the two-argument overload loads content eagerly through a hook,
 * while the one-argument overload returns a ProxyMessageEntity whose callbacks fetch MIME or zip
 * bytes only when asked. Both paths share SharedMapStorageToBuisnes for the header fields.
 */
using System;
using System.Linq;
using System.IO;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using DC = LANBEREL.Tax.DAL.Implementation.Content.DataContext;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    abstract class AbstractMessageMapper : LinqToSqlMapper<IMessage, DC.Message, DC.TaxDataContext>
    {
        /// <summary>
        /// Converts the stored connection row whenever a message is read, including each ancestor
        /// message reached through TopMessage.
        /// </summary>
        protected IRepositoryMapper<IConnection, DC.Connection> _connectionMapper;
        
        protected abstract void MapMessageContentToStorage(IMessage bEntity, DC.Message sEntity);
        protected abstract void MapMessageContentFromStore(DC.Message sEntity, IMessage bEntity);

        /// <summary>
        /// These two fill a caller-supplied stream. They are captured as callbacks by the proxy
        /// entity, so their work is deferred until the proxy asks for content.
        /// </summary>
        protected abstract void GetMessageMimeFromStore(DC.Message sEntity,Stream targetStream);
        protected abstract void GetMessageZipFromStore(DC.Message sEntity, Stream targetStream);
        public AbstractMessageMapper(IRepositoryMapper<IConnection, DC.Connection> connectionMapper, DC.TaxDataContext context)
            : base(context)
        {            
            _connectionMapper = connectionMapper;
        }        

        public override void MapBusinesToStorage(IMessage bEntity, DC.Message sEntity)
        {
            sEntity.BodyText = bEntity.BodyText;
            
            // The connection is looked up by identifier string. If no row matches, FirstOrDefault
            // yields null and the message is stored without a connection.
            var connIdentifier = bEntity.RelatedConnection.Identifier.ToString();            
            var connection = DataContext.Connections.FirstOrDefault(c => c.Identifier == connIdentifier);
            sEntity.Connection = connection;
            sEntity.ContentDisposition_FileName = bEntity.ContentDisposition_FileName;
            sEntity.Date = bEntity.Date;
            sEntity.Direction = (byte)bEntity.Direction;
            sEntity.Flags = bEntity.Flags;
            sEntity.FromEmail = bEntity.FromEmail;
            sEntity.FromName = bEntity.FromName;
            sEntity.FromThumbprint = bEntity.FromThumbprint;
            
            sEntity.Identifier = bEntity.Identifier.ToString();
            
            sEntity.MessageID = bEntity.MessageID;
            sEntity.Subject = bEntity.Subject;
            sEntity.ToEmail = bEntity.ToEmail;
            sEntity.ToName = bEntity.ToName;

            // With no business top message this block is skipped, so sEntity.TopMessage keeps its
            // current value rather than being cleared.
            if (bEntity.TopMessage.IsNotNull())
            {
                var topMsgIdentifier = bEntity.TopMessage.Identifier.ToString();
                var topMsg = DataContext.Messages.FirstOrDefault(m => m.Identifier == topMsgIdentifier);
                sEntity.TopMessage = topMsg;
            }
            sEntity.ToThumbprint = bEntity.ToThumbprint;
            sEntity.Viewed = bEntity.Viewed;
            sEntity.XMessageID = bEntity.XMessageID;
            sEntity.XTaxCode = bEntity.XTaxCode;
            sEntity.XTaxReceiver = bEntity.XTaxReceiver;
            sEntity.XTaxSender = bEntity.XTaxSender;
            sEntity.XTaxSystem = bEntity.XTaxSystem;
            sEntity.XTaxType = bEntity.XTaxType;

            // The content hook comes last so that Identifier, Direction, Date and Connection are
            // already on the row, because the file-based subclass builds its file paths from them.
            MapMessageContentToStorage(bEntity, sEntity);
        }

        public override void MapStorageToBusines(DC.Message sEntity, IMessage bEntity)
        {            
            // Content is loaded before the shared fields. The hook reads only the storage row and
            // the business entity's change flags, not the header values being copied.
            MapMessageContentFromStore(sEntity, bEntity);
            
            SharedMapStorageToBuisnes(sEntity, bEntity);
        }

        public override IMessage MapStorageToBusines(DC.Message sEntity)
        {            
            // The lambdas capture sEntity, so the row and its connection must still be reachable
            // whenever the proxy later fetches content.
            var res = new ProxyMessageEntity(s => GetMessageMimeFromStore(sEntity, s), s => GetMessageZipFromStore(sEntity, s));
            SharedMapStorageToBuisnes(sEntity, res);
            return res;                        
        }

        private void SharedMapStorageToBuisnes(DC.Message sEntity, IMessage bEntity)
        {
            bEntity.BodyText = sEntity.BodyText;
            bEntity.ContentDisposition_FileName = sEntity.ContentDisposition_FileName;
            bEntity.Date = sEntity.Date;
            bEntity.Direction = (Infrastructure.DAL.Enums.Direction)sEntity.Direction;
            bEntity.Flags = sEntity.Flags;
            bEntity.FromEmail = sEntity.FromEmail;
            bEntity.FromName = sEntity.FromName;
            bEntity.FromThumbprint = sEntity.FromThumbprint;
            bEntity.Identifier = new System.Guid(sEntity.Identifier);
            bEntity.MessageID = sEntity.MessageID;
            // Runs unconditionally, so the stored row is expected to carry a connection here.
            bEntity.RelatedConnection = _connectionMapper.MapStorageToBusines(sEntity.Connection);
            bEntity.Subject = sEntity.Subject;
            bEntity.ToEmail = sEntity.ToEmail;
            bEntity.ToName = sEntity.ToName;

            if (sEntity.TopMessage.IsNotNull())
            {
                // This compares the row's own key with its top-message foreign key, and stops a
                // message that points at itself from recursing forever.
                if (sEntity.ID == sEntity.TopMessageID)
                {
                    //oříznutí zacyklení
                    bEntity.TopMessage = null;
                }
                else
                {
                    // The parent goes through the one-argument overload, so each ancestor becomes
                    // a proxy and mapping continues up the chain until a message without a top
                    // message is reached.
                    bEntity.TopMessage = this.MapStorageToBusines(sEntity.TopMessage);
                }
            }

            bEntity.ToThumbprint = sEntity.ToThumbprint;
            bEntity.Viewed = sEntity.Viewed;
            bEntity.XMessageID = sEntity.XMessageID;
            bEntity.XTaxCode = sEntity.XTaxCode;
            bEntity.XTaxReceiver = sEntity.XTaxReceiver;
            bEntity.XTaxSender = sEntity.XTaxSender;
            bEntity.XTaxSystem = sEntity.XTaxSystem;
            bEntity.XTaxType = sEntity.XTaxType;
        }
    }
}
