using System.Linq;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Utility.Extensions;
using Binary = System.Data.Linq.Binary;

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
	/// <summary>
	/// Маппер транзакций, хранящий контент в БД.
	/// </summary>
	internal class DatabaseTransactionMapper : AbstractTransactionMapper
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public DatabaseTransactionMapper(IRepositoryMapper<IDocument, Document> documentMapper, FsgsDataContext context)
			: base(documentMapper, context)
		{
		}

		/// <summary>
		/// Заполнить контент транзакции для хранилища
		/// </summary>
		/// <param name="bEntity">Бизнес-сущность</param>
		/// <param name="sEntity">Сущность для хранилища</param>
		protected override void MapTransactionContentToStorage(ITransaction bEntity, Transaction sEntity)
		{
			// Both stores are created on first save even if the content is unchanged, so a saved
			// transaction always has a MIME row and a package row, bound to the same connection as
			// its document exchange.
			if (sEntity.MimeStore.IsNull())
			{
				sEntity.MimeStore = new Store { Connection = sEntity.DocumentExchange.Connection };
			}

			// Only content flagged as changed is copied, so unchanged binary data is not rewritten
			// on every save.
			if (bEntity.IsMimeContentChanged)
			{
				// Rewind so the whole stream is stored, not only what follows the last read or
				// write.
				bEntity.MimeContent.Position = 0;
				sEntity.MimeStore.BinaryData = new Binary(bEntity.MimeContent.ReadAllBytes());
			}

			if (sEntity.PackageStore.IsNull())
			{
				sEntity.PackageStore = new Store { Connection = sEntity.DocumentExchange.Connection };
			}

			if (bEntity.ISZipContentChanged)
			{
				bEntity.ZipContent.Position = 0;
				sEntity.PackageStore.BinaryData = new Binary(bEntity.ZipContent.ReadAllBytes());
			}
		}

		/// <summary>
		/// Заполнить контент транзакции из хранилища
		/// </summary>
		/// <param name="sEntity">Данные из хранилища</param>
		/// <param name="bEntity">Результирующая бизнес-сущность</param>
		protected override void MapTransactionContentFromStore(Transaction sEntity, ITransaction bEntity)
		{
			// Stored bytes are written at the business stream's current position, then the stream
			// is rewound so callers read it from the start.
			if (sEntity.MimeStore.IsNotNull())
			{
				var buffer = sEntity.MimeStore.BinaryData.ToArray();
				bEntity.MimeContent.Write(buffer, 0, buffer.Length);
				bEntity.MimeContent.Position = 0;
			}

			if (sEntity.PackageStore.IsNotNull())
			{
				var buffer = sEntity.PackageStore.BinaryData.ToArray();
				bEntity.ZipContent.Write(buffer, 0, buffer.Length);
				bEntity.ZipContent.Position = 0;
			}
		}

		/// <summary>
		/// Получить mime-контент транзакции из сущности хранилища
		/// </summary>
		/// <param name="sEntity">Сущность хранилища</param>
		/// <returns>Контент</returns>
		protected override byte[] GetTransactionMimeFromStore(Transaction sEntity)
		{
			// A transaction with no store yields an empty array rather than null.
			return sEntity.MimeStore.IsNull() ? new byte[0] : sEntity.MimeStore.BinaryData.ToArray();
		}

		/// <summary>
		/// Получить zip-контент транзакции из сущности хранилища
		/// </summary>
		/// <param name="sEntity">Сущность хранилища</param>
		/// <returns>Контент</returns>
		protected override byte[] GetTransactionZipFromStore(Transaction sEntity)
		{
			return sEntity.PackageStore.IsNull() ? new byte[0] : sEntity.PackageStore.BinaryData.ToArray();
		}
	}
}
