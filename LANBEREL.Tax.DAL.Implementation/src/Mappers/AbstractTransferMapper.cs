/*
 * Maps transport transfers between the business entity and the LINQ to SQL row. The connection is
 * linked by looking up its identifier in DataContext.Connections. Scalar fields and the related
 * message identifier are copied in both directions. The content bytes go through abstract hooks,
 * and the entity stream is rewound around each hook call. A new entity loaded from storage is a
 * proxy whose content is filled only when it is read.
 */
using System;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Principal;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Mappers;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
	using Connection = LANBEREL.Tax.DAL.Implementation.Content.DataContext.Connection;
	using Model = LANBEREL.Tax.DAL.Implementation.Content.DataContext.Transfer;
	using Entity = ITransfer;

	internal abstract class AbstractTransferMapper : LinqToSqlMapper<Entity, Model, LANBEREL.Tax.DAL.Implementation.Content.DataContext.TaxDataContext>
	{
		/// <summary>
		/// Kept for derived classes; the methods shown here link the connection by querying
		/// DataContext directly.
		/// </summary>
		protected IRepositoryMapper<IConnection, Connection> _connectionMapper;

		public AbstractTransferMapper(
			IRepositoryMapper<LANBEREL.Tax.DAL.Entities.IConnection, LANBEREL.Tax.DAL.Implementation.Content.DataContext.Connection> connectionMapper,
			LANBEREL.Tax.DAL.Implementation.Content.DataContext.TaxDataContext context)
			:base(context)
		{
			_connectionMapper = connectionMapper;
		}

		public override void MapBusinesToStorage(Entity bEntity, Model sEntity)
		{
			var connIdentifier = bEntity.ConnectionIdentifier.ToString();
			// If no connection has this identifier, FirstOrDefault yields null and the transfer is
			// saved with no connection.
			sEntity.Connection = DataContext.Connections.FirstOrDefault(c => c.Identifier == connIdentifier);
			sEntity.Date = bEntity.Date;
			sEntity.Direction = (byte)bEntity.Direction;
			sEntity.Identifier = bEntity.Identifier.ToString();
			sEntity.RecipientEmail = bEntity.RecipientEmail;
			sEntity.RemoteTransferID = bEntity.RemoteTransferId;
			sEntity.SenderEmail = bEntity.SenderEmail;
			// Unchanged content is not rewritten. Rewinding before and after the hook lets the
			// hook read from the start and leaves the stream readable afterwards.
			if (bEntity.IsContentChanged)
			{
				bEntity.Content.Position = 0;
				MapContentToStorage(bEntity, sEntity);
				bEntity.Content.Position = 0;
			}

			// A null related message identifier is stored as a null column.
			sEntity.MessageIdentifier = bEntity.RelatedMessageIdentifier?.ToString();
		}

		protected abstract void MapContentToStorage(Entity bEntity, Model sEntity);

		public override void MapStorageToBusines(Model sEntity, Entity bEntity)
		{
			SharedMapStorageToBusines(sEntity, bEntity);

			// The hook writes into the existing stream from position 0, and the stream is rewound
			// afterwards so callers can read what was written.
			bEntity.Content.Position = 0;
			MapContentFromStore(sEntity, bEntity.Content);
			bEntity.Content.Position = 0;
		}

		protected abstract void MapContentFromStore(Model sEntity, System.IO.Stream targetStream);

		/// <summary>
		/// При получении имеет существенное преимущество, если не загружать поток содержимого транспортного пакета сразу
		/// </summary>
		public override Entity MapStorageToBusines(Model sEntity)
		{
			var proxyTransfer = new ProxyTransferEntity(s => MapContentFromStore(sEntity, s));
			SharedMapStorageToBusines(sEntity, proxyTransfer);
			return proxyTransfer;
		}

		private void SharedMapStorageToBusines(Model sEntity, Entity bEntity)
		{
			// A transfer without a linked connection keeps whatever ConnectionIdentifier the
			// entity already had.
			if (sEntity.Connection.IsNotNull())
			{
				bEntity.ConnectionIdentifier = new Guid(sEntity.Connection.Identifier);
			}

			bEntity.Date = sEntity.Date;
			bEntity.Direction = (Direction)sEntity.Direction;
			bEntity.Identifier = new Guid(sEntity.Identifier);
			bEntity.RecipientEmail = sEntity.RecipientEmail;
			bEntity.RemoteTransferId = sEntity.RemoteTransferID;
			bEntity.SenderEmail = sEntity.SenderEmail;
			// The related message is optional, and a null column leaves the entity's value
			// untouched.
			if (sEntity.MessageIdentifier.IsNotNull())
			{
				bEntity.RelatedMessageIdentifier = new Guid(sEntity.MessageIdentifier);
			}
		}
	}
}
