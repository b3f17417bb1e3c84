/*
 * Maps processing queue items between business and storage form. On write, the item's connection
 * and document exchange are resolved by querying DataContext with their Guid strings, and the
 * content bytes go into the Binary column of a Store row only when IsContentChanged is set. On
 * read, the connection is mapped through the injected connection mapper. The one-argument read
 * returns a ProxyProcessingItemEntity whose delegate fills a stream from the Store on demand.
 */
using System;
using System.Linq;

using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
	internal class ProcessingItemMapper : LinqToSqlMapper<IProcessingQueueItem, ProcessingQueueItem,
		FsgsDataContext>
	{
		protected IRepositoryMapper<IConnection, Connection> _connectionMapper;

		public ProcessingItemMapper(
			IRepositoryMapper<IConnection, Connection> connectionMapper,
			FsgsDataContext context)
			: base(context)
		{
			_connectionMapper = connectionMapper;
		}

		public override void MapBusinesToStorage(IProcessingQueueItem bEntity, ProcessingQueueItem sEntity)
		{
			// FirstOrDefault means an unknown connection identifier leaves sEntity.Connection null
			// instead of throwing.
			var connIdentifier = bEntity.Connection.Identifier.ToString();
			var gg = DataContext.Connections.FirstOrDefault(c => (c.Identifier == connIdentifier));
			sEntity.Connection = gg;
			sEntity.Date = bEntity.Date;
			// A missing identifier clears the exchange link; an identifier that matches no row
			// also ends up as null.
			if (!bEntity.DocumentExchangeIdentifier.HasValue)
			{
				sEntity.DocumentExchange = null;
			}
			else
			{
				var exchangeID = bEntity.DocumentExchangeIdentifier.ToString();
				var t = DataContext.DocumentExchanges.FirstOrDefault(c => (c.Identifier == exchangeID));
				sEntity.DocumentExchange = t;
			}
			sEntity.From = bEntity.From;
			sEntity.Identifier = bEntity.Identifier.ToString();
			sEntity.IsReaded = bEntity.IsReaded;
			sEntity.Note = bEntity.Note;
			sEntity.RemoteTransferID = bEntity.RemoteTransferId;
			sEntity.Status = (byte) bEntity.Status;
			// Unchanged content skips the Store entirely, so its stored bytes are neither read nor
			// rewritten.
			if (bEntity.IsContentChanged)
			{
				if (sEntity.Store.IsNull())
				{
					sEntity.Store = new Store
						{
							Connection = sEntity.Connection
						};
				}
				// An existing Store is also rebound to the item's current connection; for a newly
				// created one this repeats the connection it was just given.
				sEntity.Store.Connection = gg;
				// Rewinding ensures ReadAllBytes saves the whole stream regardless of its prior
				// position.
				bEntity.Content.Position = 0;
				sEntity.Store.BinaryData = new System.Data.Linq.Binary(bEntity.Content.ReadAllBytes());
			}
			sEntity.Subject = bEntity.Subject;
			sEntity.To = bEntity.To;
		}

		public override void MapStorageToBusines(ProcessingQueueItem sEntity,
			IProcessingQueueItem bEntity)
		{
			bEntity.Connection = this._connectionMapper.MapStorageToBusines(sEntity.Connection);
			// Without a stored exchange, DocumentExchangeIdentifier keeps whatever value bEntity
			// already had.
			if (sEntity.DocumentExchange.IsNotNull())
			{
				bEntity.DocumentExchangeIdentifier = new Guid(sEntity.DocumentExchange.Identifier);
			}
			bEntity.Date = sEntity.Date;
			bEntity.From = sEntity.From;
			// The Guid constructor throws if the stored identifier is not a valid GUID string.
			bEntity.Identifier = new Guid(sEntity.Identifier);
			bEntity.IsReaded = sEntity.IsReaded;
			bEntity.Note = sEntity.Note;
			bEntity.RemoteTransferId = sEntity.RemoteTransferID;
			bEntity.Status = (TORDALOR.FSGS.DAL.Enums.ProcessingQueueItemStatus) sEntity.Status;
			bEntity.Subject = sEntity.Subject;
			bEntity.To = sEntity.To;
		}

		public override IProcessingQueueItem MapStorageToBusines(ProcessingQueueItem sEntity)
		{
			var bEntity = new ProxyProcessingItemEntity(contentStream =>
				{
					// The stream is emptied first, so repeated calls do not append; without a
					// Store the caller gets an empty stream.
					contentStream.SetLength(0);
					if (sEntity.Store.IsNotNull())
					{
						contentStream.WriteData(sEntity.Store.BinaryData.ToArray());
						contentStream.Position = 0;
					}
				});
			this.MapStorageToBusines(sEntity, bEntity);
			return bEntity;
		}
	}
}
