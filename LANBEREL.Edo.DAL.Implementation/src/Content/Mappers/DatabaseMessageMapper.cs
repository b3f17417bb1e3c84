/*
 * Keeps a message's MIME and zip content in separate Store rows, which the Message references by
 * StoreID and ZipStoreID. The rest of the message mapping comes from AbstractMessageMapper.
 * Writing touches only the parts whose change flag is set: it reuses the existing Store row when
 * an id is present and attaches a new one otherwise. Reading copies each stored blob into the
 * business entity's stream, and the two Get methods return a part's bytes directly.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using System.Data.Linq;
using System.Linq;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    internal class DatabaseMessageMapper : AbstractMessageMapper
    {
        public DatabaseMessageMapper(IRepositoryMapper<IConnection, DataContext.Connection> connectionMapper, 
            System.Func<EdoDataContext> context)
         :base(connectionMapper, context)
        {

        }

        protected override void MapMessageContentToStorage(IMessage bEntity, Message sEntity)
        {
            // One local serves both parts, and each branch assigns it before using it.
            Store sMessageStore;
            if(bEntity.IsMimeContentChanged)
            {
                // A null or zero id means there is no Store row yet, so a new one is attached
                // through the navigation property instead of being looked up.
                if(sEntity.StoreID == null || sEntity.StoreID == 0)
                {
                    sEntity.MimeStore = new Store();
                    sMessageStore = sEntity.MimeStore;
                }
                else
                {
                    // First throws if no Store row has this id.
                    sMessageStore = DataContext.Stores.First(s => s.ID == sEntity.StoreID);
                }

                // Rewinds the stream so that all of the content is read, whatever position earlier
                // code left it at.
                bEntity.MimeContent.Position = 0;
                sMessageStore.BinaryData = new Binary(bEntity.MimeContent.ReadAllBytes());
            }

            // This branch is independent of the MIME branch, so a save may write either part, both
            // or neither.
            if(bEntity.IsZipContentChanged)
            {
                if(sEntity.ZipStoreID == null || sEntity.ZipStoreID == 0)
                {
                    sEntity.ZipStore = new Store();
                    sMessageStore = sEntity.ZipStore;
                }
                else
                {
                    sMessageStore = DataContext.Stores.First(s => s.ID == sEntity.ZipStoreID);
                }

                bEntity.ZipContent.Position = 0;
                sMessageStore.BinaryData = new Binary(bEntity.ZipContent.ReadAllBytes());

            }
        }

        protected override void MapMessageContentFromStore(Message sEntity, IMessage bEntity)
        {
            if(sEntity.ZipStoreID.HasValue)
            {
                Binary data = DataContext.Stores.First(s => s.ID == sEntity.ZipStoreID).BinaryData;
                if(data != null)
                {
                    // Truncating first keeps old bytes from surviving past the end of shorter new
                    // content. When there is no id or no data, the stream is left as it was.
                    bEntity.ZipContent.SetLength(0);
                    bEntity.ZipContent.WriteData(data.ToArray());
                    // Rewound so the caller reads from the start.
                    bEntity.ZipContent.Position = 0;
                }
            }
            if(sEntity.StoreID.HasValue)
            {
                Binary data = DataContext.Stores.First(s => s.ID == sEntity.StoreID).BinaryData;
                if(data != null)
                {
                    bEntity.MimeContent.SetLength(0);
                    bEntity.MimeContent.WriteData(data.ToArray());
                    bEntity.MimeContent.Position = 0;
                }
            }
        }

        protected override byte[] GetMessageMimeFromStore(Message sEntity)
        {
            if(!sEntity.StoreID.HasValue)
            {
                // Both Get methods return an empty array rather than null when there is no id or
                // no stored data.
                return new byte[0];
            }
            var data = DataContext.Stores.First(s => s.ID == sEntity.StoreID).BinaryData;

            if(data == null)
            {
                return new byte[0];
            }

            return data.ToArray();
        }

        protected override byte[] GetMessageZipFromStore(Message sEntity)
        {
            if(!sEntity.ZipStoreID.HasValue)
            {
                return new byte[0];
            }

            var data = DataContext.Stores.First(s => s.ID == sEntity.ZipStoreID).BinaryData;

            if(data == null)
            {
                return new byte[0];
            }

            return data.ToArray();
        }


    }
}
