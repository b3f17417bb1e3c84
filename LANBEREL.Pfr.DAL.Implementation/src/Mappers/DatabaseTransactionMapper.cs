/*
 * Keeps transaction MIME and zip content in Store rows referenced by BodyID and ZipID. A write
 * touches only content flagged as changed: a null or zero id means there is no row yet, so a new
 * Store sharing the exchange's Connection is attached through MimeStore or ZipStore; otherwise the
 * existing row is loaded and its BinaryData replaced. Reads return an empty array for a null or
 * zero id or for null BinaryData.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

using Binary = System.Data.Linq.Binary;
using Document = LANBEREL.Pfr.DAL.Implementation.Content.DataContext.Document;
using Signature = LANBEREL.Pfr.DAL.Implementation.Content.DataContext.Signature;
using Transaction = LANBEREL.Pfr.DAL.Implementation.Content.DataContext.Transaction;

namespace LANBEREL.Pfr.DAL.Implementation.Mappers
{
	internal class DatabaseTransactionMapper : AbstractTransactionMapper
	{
		public DatabaseTransactionMapper(IRepositoryMapper<IDocument, Document> documentMapper, Func<PfrDataContext> context)
			: base(documentMapper, context) 
		{
		}

		protected override void MapTransactionContentToStorage(ITransaction bEntity, Content.DataContext.Transaction sEntity)
		{
			#region Mime
			if (bEntity.IsMimeContentChanged)
			{
				if (!sEntity.BodyID.HasValue || sEntity.BodyID==0)
				{
					sEntity.MimeStore = new Store() { Connection = sEntity.DocumentExchange.Connection };
				}
				Store store = !sEntity.BodyID.HasValue || sEntity.BodyID == 0
								  ? sEntity.MimeStore
								  : DataContext.Stores.First(s => s.ID == sEntity.BodyID.Value);

				// Rewinds so the stream is copied from its start.
				bEntity.MimeContent.Position = 0;
				store.BinaryData = new Binary(bEntity.MimeContent.ReadAllBytes());
			}
			#endregion

			#region Zip
			if (bEntity.IsZipContentChanged)
			{
				if (!sEntity.ZipID.HasValue || sEntity.ZipID == 0)
				{
					sEntity.ZipStore = new Store() { Connection = sEntity.DocumentExchange.Connection };
				}
				Store store = !sEntity.ZipID.HasValue || sEntity.ZipID == 0
								? sEntity.ZipStore
								: DataContext.Stores.First(s => s.ID == sEntity.ZipID.Value);

				bEntity.ZipContent.Position = 0;
				store.BinaryData = new Binary(bEntity.ZipContent.ReadAllBytes());
			}
			#endregion
		}

		protected override void MapTransactionContentFromStore(Content.DataContext.Transaction sEntity, ITransaction bEntity)
		{
			// Truncating first keeps a shorter stored payload from leaving old bytes after it; the
			// final rewind lets callers read from the start.
			bEntity.MimeContent.SetLength(0);
			bEntity.MimeContent.WriteData(GetTransactionMimeFromStore(sEntity));
			bEntity.MimeContent.Position = 0;

			bEntity.ZipContent.SetLength(0);
			bEntity.ZipContent.WriteData(GetTransactionZipFromStore(sEntity));
			bEntity.ZipContent.Position = 0;
		}

		protected override Byte[] GetTransactionMimeFromStore(Content.DataContext.Transaction sEntity)
		{
			if (!sEntity.BodyID.HasValue || sEntity.BodyID == 0)
				return new byte[] { };

			Store store = DataContext.Stores.First(s => s.ID == sEntity.BodyID.Value);
			return store.BinaryData == null ? new byte[] { } : store.BinaryData.ToArray();
		}

		protected override Byte[] GetTransactionZipFromStore(Content.DataContext.Transaction sEntity)
		{
			if (!sEntity.ZipID.HasValue || sEntity.ZipID == 0)
				return new byte[] { };

			Store store = DataContext.Stores.First(s => s.ID == sEntity.ZipID.Value);
			return store.BinaryData == null ? new byte[] { } : store.BinaryData.ToArray();
		}
	}
}
