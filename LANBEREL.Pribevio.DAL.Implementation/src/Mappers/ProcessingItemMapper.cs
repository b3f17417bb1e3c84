/*
 * Converts processing queue items between the business IProcessingQueueItem and the LINQ to SQL
 * ProcessingQueueItem row, keeping the item's content as a blob in an attached Store. Saving
 * resolves the document exchange and the connection by identifier from the data context and writes
 * the content only when it is flagged as changed. Loading either copies the blob eagerly or builds
 * a ProxyProcessingQueueItemEntity whose callback writes it on demand, and both paths share
 * SharedMapStorageToBusines. The store's connection is mapped back through the injected connection
 * mapper.
 */
using System.Data.Linq;
using System.Linq;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    /// <summary>
    /// Maps queue items; unlike the transaction mappers it has no separate content hook and stores
    /// content only in the database.
    /// </summary>
    internal class ProcessingItemMapper : LinqToSqlMapper<IProcessingQueueItem, ProcessingQueueItem, PribevioDataContext>
    {
        /// <summary>
        /// Used only when loading, to turn the store's connection into a business IConnection.
        /// </summary>
        protected IRepositoryMapper<IConnection, Connection> _connectionMapper;

        public ProcessingItemMapper(IRepositoryMapper<IConnection, Connection> connectionMapper, PribevioDataContext context)
            : base(context)
        {
            _connectionMapper = connectionMapper;
        }

        public override void MapBusinesToStorage(IProcessingQueueItem bEntity, ProcessingQueueItem sEntity)
        {
            sEntity.Date = bEntity.Date;
            // A null identifier clears the link; otherwise the exchange is looked up by its Guid
            // string.
            if (bEntity.DocumentExchangeIdentifier == null)
                sEntity.DocumentExchange = null;
            else
            {
                var exchangeID = bEntity.DocumentExchangeIdentifier.ToString();
                // FirstOrDefault returns null for an unknown identifier, so the link is cleared
                // rather than an error raised.
                var sDocEx = DataContext.DocumentExchanges.FirstOrDefault(c => c.Identifier == exchangeID);
                sEntity.DocumentExchange = sDocEx;
            }
            sEntity.From = bEntity.From;
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.IsReaded = bEntity.IsReaded;
            sEntity.Note = bEntity.Note;
            sEntity.RemoteTransferID = bEntity.RemoteTransferId;
            sEntity.Status = (byte)bEntity.Status;
            // bEntity.Connection must be set, because its identifier selects the stored
            // connection; inf is null if no row matches.
            var connIdentifier = bEntity.Connection.Identifier.ToString();
            var inf = DataContext.Connections.FirstOrDefault(c => c.Identifier == connIdentifier);

            // A missing Store is created once and then reused, and its connection is reassigned on
            // every save.
            if (sEntity.Store.IsNull())
                sEntity.Store = new Store();

            sEntity.Store.Connection = inf;
            if (bEntity.IsContentChanged)
            {
                // Rewinds so the whole stream is stored; unchanged content keeps the blob already
                // in the store.
                bEntity.Content.Position = 0;
                sEntity.Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
            }
            sEntity.Subject = bEntity.Subject;
            sEntity.To = bEntity.To;
        }

        public override void MapStorageToBusines(ProcessingQueueItem sEntity, IProcessingQueueItem bEntity)
        {
            // Needs a Store with data; the blob is copied and the stream rewound before the scalar
            // fields are mapped.
            var blob = sEntity.Store.BinaryData.ToArray();
            bEntity.Content.Write(blob, 0, blob.Length);
            bEntity.Content.Position = 0;

            SharedMapStorageToBusines(sEntity, bEntity);
        }

        private void SharedMapStorageToBusines(ProcessingQueueItem sEntity, IProcessingQueueItem bEntity)
        {
            // Without a Store the business Connection is left unchanged.
            if (sEntity.Store.IsNotNull())
                bEntity.Connection = _connectionMapper.MapStorageToBusines(sEntity.Store.Connection);

            bEntity.Date = sEntity.Date;
            // With no exchange, DocumentExchangeIdentifier keeps whatever value bEntity already
            // held.
            if (sEntity.DocumentExchange.IsNotNull())
                bEntity.DocumentExchangeIdentifier = new System.Guid(sEntity.DocumentExchange.Identifier);
            bEntity.From = sEntity.From;
            bEntity.Identifier = new System.Guid(sEntity.Identifier);
            bEntity.IsReaded = sEntity.IsReaded;
            bEntity.Note = sEntity.Note;
            bEntity.RemoteTransferId = sEntity.RemoteTransferID;
            bEntity.Status = (LANBEREL.Pribevio.DAL.Enums.ProcessingQueueItemStatus)sEntity.Status;
            bEntity.Subject = sEntity.Subject;
            bEntity.To = sEntity.To;
        }

        public override IProcessingQueueItem MapStorageToBusines(ProcessingQueueItem sEntity)
        {
            // The callback captures sEntity and reads the blob only when invoked, writing all of
            // its bytes into the stream s.
            var ret = new ProxyProcessingQueueItemEntity(
                s =>
                {
                    var blob = sEntity.Store.BinaryData.ToArray();
                    s.Write(blob, 0, sEntity.Store.BinaryData.Length);
                });
            SharedMapStorageToBusines(sEntity, ret);
            return ret;
        }
    }
}
