/*
 * Keeps each transaction's MIME and zip content as two files, located by the company identifier of
 * the exchange connection, the transaction identifier and CreateDate. Only content flagged as
 * changed is written, overwriting any earlier file. MapTransactionContentFromStore opens both
 * files and throws if either is missing, while the two byte getters used by the lazy proxy return
 * an empty array instead.
 */
using System;
using System.IO;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.DAL.Implementation.Mappers
{
	internal class FilestoreTransactionMapper : AbstractTransactionMapper
	{
		private IFilePathBuilder _pathBuilder;

		public FilestoreTransactionMapper(IFilePathBuilder pathBuilder, IRepositoryMapper<IDocument, Document> documentMapper, Func<PfrDataContext> context)
			: base(documentMapper, context)
		{
			_pathBuilder = pathBuilder;
		}

		protected override void MapTransactionContentToStorage(ITransaction bEntity, Content.DataContext.Transaction sEntity)
		{
			string company = sEntity.DocumentExchange.Connection.Company.Identifier;

			if (bEntity.IsMimeContentChanged)
			{
				// The base mapper copies CreateDate and the identifier onto the row before this
				// hook, so this write and the later reads, which use sEntity.Identifier, compute
				// the same path.
				using (FileStream dms = File.Create(_pathBuilder.GetPathForMime(company, bEntity.Identifier.ToString(), sEntity.CreateDate)))
				{
					bEntity.MimeContent.Position = 0;
					bEntity.MimeContent.StreamCopyTo(dms);
				}
			}

			if (bEntity.IsZipContentChanged)
			{
				using (FileStream dms = File.Create(_pathBuilder.GetPathForZip(company, bEntity.Identifier.ToString(), sEntity.CreateDate)))
				{
					bEntity.ZipContent.Position = 0;
					bEntity.ZipContent.StreamCopyTo(dms);
				}
			}
		}

		protected override void MapTransactionContentFromStore(Content.DataContext.Transaction sEntity, ITransaction bEntity)
		{
			string company = sEntity.DocumentExchange.Connection.Company.Identifier;

			// Rewinds the target so the file is copied into the start of MimeContent.
			bEntity.MimeContent.Position = 0;
			using (FileStream  dms = File.OpenRead(_pathBuilder.GetPathForMime(company, sEntity.Identifier, sEntity.CreateDate)))
			{
				dms.Position = 0;
				dms.StreamCopyTo(bEntity.MimeContent);
				bEntity.MimeContent.Position = 0;
			}

			bEntity.ZipContent.Position = 0;
			using (FileStream  dms = File.OpenRead(_pathBuilder.GetPathForZip(company, sEntity.Identifier, sEntity.CreateDate)))
			{
				dms.Position = 0;
				dms.StreamCopyTo(bEntity.ZipContent);
				bEntity.ZipContent.Position = 0;
			}
		}

		protected override Byte[] GetTransactionMimeFromStore(Content.DataContext.Transaction sEntity)
		{
			string company = sEntity.DocumentExchange.Connection.Company.Identifier;
			string path = _pathBuilder.GetPathForMime(company, sEntity.Identifier, sEntity.CreateDate);
			return  !File.Exists(path)
				? new byte[] { }
				: File.ReadAllBytes(path);
		}

		protected override Byte[] GetTransactionZipFromStore(Content.DataContext.Transaction sEntity)
		{
			string company = sEntity.DocumentExchange.Connection.Company.Identifier;
			string path= _pathBuilder.GetPathForZip(company, sEntity.Identifier, sEntity.CreateDate);
			if (!File.Exists(path))
				return new byte[] {};
			using (FileStream  dms = File.OpenRead(path))
				return dms.ReadAllBytes();
		}

	
	}
}
