/*
 * Stores a transaction's MIME and zip bodies as separate files. The paths come from the company
 * identifier of the exchange's connection, the subject, the direction and the create date. On
 * write, only content flagged as changed is rewritten. The eager read copies both files into the
 * entity's streams, while the two getters used by the proxy return a whole file as a byte array,
 * or an empty array when the file is absent.
 */
using System.Data.Linq;
using System.IO;

using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
	internal class FilestoreTransactionMapper
		: AbstractTransactionMapper
	{
		private IFilePathBuilder _pathBuilder;

		public FilestoreTransactionMapper(IFilePathBuilder pathBuilder,
			IRepositoryMapper<IDocument, Document> documentMapper, FsgsDataContext context)
			: base(documentMapper, context)
		{
			_pathBuilder = pathBuilder;
		}

		#region Overrides of AbstractTransactionMapper

		protected override void MapTransactionContentToStorage(ITransaction bEntity, Transaction sEntity)
		{
			// The write side takes Subject from bEntity and the read side from sEntity; both agree
			// because the base class copies Subject into sEntity before calling this hook. A
			// changed subject, direction or create date therefore produces a different path.
			var ico = sEntity.DocumentExchange.Connection.Company.Identifier;
			if (bEntity.IsMimeContentChanged)
			{
				var mimePath = _pathBuilder.GetPathForMime(ico, bEntity.Subject, (TORDALOR.FSGS.DAL.Enums.TransactionDirection) sEntity.Direction,
					sEntity.CreateDate);
				// OpenWrite does not truncate an existing file, so the stream is cut to zero
				// length before the content is written.
				using (var outputStream = File.Exists(mimePath) ? File.OpenWrite(mimePath) : File.Create(mimePath))
				{
					bEntity.MimeContent.Position = 0;
					outputStream.SetLength(0);
					outputStream.Position = 0;
					bEntity.MimeContent.StreamCopyTo(outputStream);
				}
			}

			// Same procedure as for MIME: open or create the file, truncate it, then copy from the
			// beginning of ZipContent.
			if (bEntity.ISZipContentChanged)
			{
				var zipPath = _pathBuilder.GetPathForZip(ico, bEntity.Subject, (TORDALOR.FSGS.DAL.Enums.TransactionDirection) sEntity.Direction, sEntity.CreateDate);
				using (var outputStream = File.Exists(zipPath) ? File.OpenWrite(zipPath) : File.Create(zipPath))
				{
					bEntity.ZipContent.Position = 0;
					outputStream.SetLength(0);
					outputStream.Position = 0;
					bEntity.ZipContent.StreamCopyTo(outputStream);
				}
			}
		}

		protected override void MapTransactionContentFromStore(Transaction sEntity, ITransaction bEntity)
		{
			var ico = sEntity.DocumentExchange.Connection.Company.Identifier;
			var mimePath = _pathBuilder.GetPathForMime(ico, sEntity.Subject, (TORDALOR.FSGS.DAL.Enums.TransactionDirection) sEntity.Direction, sEntity.CreateDate);
			// A missing MIME file leaves MimeContent as it was.
			if (File.Exists(mimePath))
			{
				using (var inputStream = File.OpenRead(mimePath))
				{
					// The file is copied into the stream from position zero, and the stream is
					// rewound afterwards for the reader.
					bEntity.MimeContent.Position = 0;
					inputStream.StreamCopyTo(bEntity.MimeContent);
					bEntity.MimeContent.Position = 0;
				}
			}

			var zipPath = _pathBuilder.GetPathForZip(ico, sEntity.Subject, (TORDALOR.FSGS.DAL.Enums.TransactionDirection) sEntity.Direction, sEntity.CreateDate);
			// A missing zip file is skipped in the same way as the MIME file.
			if (File.Exists(zipPath))
			{
				using (var inputStream = File.OpenRead(zipPath))
				{
					bEntity.ZipContent.Position = 0;
					inputStream.StreamCopyTo(bEntity.ZipContent);
					bEntity.ZipContent.Position = 0;
				}
			}
		}

		protected override byte[] GetTransactionMimeFromStore(Transaction sEntity)
		{
			var ico = sEntity.DocumentExchange.Connection.Company.Identifier;
			var mimePath = _pathBuilder.GetPathForMime(ico, sEntity.Subject, (TORDALOR.FSGS.DAL.Enums.TransactionDirection) sEntity.Direction, sEntity.CreateDate);
			if (File.Exists(mimePath))
			{
				using (var inputStream = File.OpenRead(mimePath))
				{
					return inputStream.ReadAllBytes();
				}
			}
			// An absent file yields an empty array rather than null, so the proxy's write delegate
			// always receives data.
			return new byte[0];
		}

		protected override byte[] GetTransactionZipFromStore(Transaction sEntity)
		{
			var ico = sEntity.DocumentExchange.Connection.Company.Identifier;
			var zipPath = _pathBuilder.GetPathForZip(ico, sEntity.Subject, (TORDALOR.FSGS.DAL.Enums.TransactionDirection) sEntity.Direction, sEntity.CreateDate);
			if (File.Exists(zipPath))
			{
				using (var inputStream = File.OpenRead(zipPath))
				{
					return inputStream.ReadAllBytes();
				}
			}
			// Same empty-array result as for MIME when the zip file does not exist.
			return new byte[0];
		}

		#endregion
	}
}
