/*
 * Maps queue items between business objects and LINQ to SQL rows, linking each row to its
 * connection by the connection's string identifier. Binary content goes to a separate Store row
 * and is written only when the business item reports a content change. On read, the content is not
 * copied at once. Instead, a callback fills a given stream from the row's Store.
 */
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.DAL.Implementation.Content.Mappers
{
    internal class ProcessingQueueItemMapper : LinqToSqlMapper<IProcessingQueueItem, ProcessingQueueItem, PfrDataContext>
    {

        public ProcessingQueueItemMapper(PfrDataContext context) :
            base(context)
        {

        }

        public override void MapBusinesToStorage(IProcessingQueueItem bEntity, ProcessingQueueItem sEntity)
        {
            var relColId = bEntity.RelatedConnectionIdentifier.ToString();
            // If no connection has that identifier, both the item and its store are linked to
            // null.
            var connection = DataContext.Connections.FirstOrDefault(c => c.Identifier == relColId);

            sEntity.Connection = connection;

            sEntity.Date = bEntity.Date;
            sEntity.ExchangeIdentifier = bEntity.ExchangeId;
            sEntity.From = bEntity.From;
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.IsNew = bEntity.IsNew;
            sEntity.Note = bEntity.Note;
            sEntity.RemoteTransferID = bEntity.RemoteTransferID;
            sEntity.Status = (byte)bEntity.Status;
            sEntity.Subject = bEntity.Subject;
            sEntity.To = bEntity.To;
            sEntity.TopNote = bEntity.TopNote;

            // When the content is unchanged, the existing Store bytes are left untouched.
            if (bEntity.IsContentChanged)
            {
                if (sEntity.Store.IsNull())
                {
                    sEntity.Store = new Store();
                }
                sEntity.Store.Connection = connection;
                // Rewinds first so the whole stream is copied even if it was read before.
                bEntity.Content.Position = 0;
                sEntity.Store.BinaryData = bEntity.Content.ReadAllBytes();
            }
        }

        public override void MapStorageToBusines(ProcessingQueueItem sEntity, IProcessingQueueItem bEntity)
        {
            bEntity.Date = sEntity.Date;
            bEntity.ExchangeId = sEntity.ExchangeIdentifier;
            bEntity.From = sEntity.From;
            bEntity.Identifier = new System.Guid(sEntity.Identifier);
            bEntity.IsNew = sEntity.IsNew;
            bEntity.Note = sEntity.Note;
            // Requires the row's Connection to be loaded and non-null. Content is not mapped by
            // this overload.
            bEntity.RelatedConnectionIdentifier = new System.Guid(sEntity.Connection.Identifier);
            bEntity.RemoteTransferID = sEntity.RemoteTransferID;
            bEntity.Status = (Pfr.DAL.Enums.ProcessingStatus)sEntity.Status;
            bEntity.Subject = sEntity.Subject;
            bEntity.To = sEntity.To;
            bEntity.TopNote = sEntity.TopNote;
        }

        public override IProcessingQueueItem MapStorageToBusines(ProcessingQueueItem sEntity)
        {
            // The callback truncates the stream, then writes the Store bytes and rewinds, so a row
            // without a Store yields an empty stream.
            var message = new ProxyProcessingQueueItemEntity(contentStream =>
                {
                    contentStream.SetLength(0);
                    if (sEntity.Store.IsNotNull())
                    {
                        contentStream.WriteData(sEntity.Store.BinaryData.ToArray());
                        contentStream.Position = 0;
                    }
                });
            MapStorageToBusines(sEntity, message);
            return message;
        }
    }
}
