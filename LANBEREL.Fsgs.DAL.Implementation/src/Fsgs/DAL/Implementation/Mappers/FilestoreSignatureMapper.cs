/*
 * Keeps signature bytes in files rather than in the database. The path is built from the company
 * identifier of the Store's connection, the document identifier and the document creation date, so
 * the Store connection, its company and the Document must all be loaded on both write and read.
 */
using System.Data.Linq;
using System.IO;

using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
	internal class FilestoreSignatureMapper
		: AbstractSignatureMapper
	{
		private IFilePathBuilder _pathBuilder;

		public FilestoreSignatureMapper(IFilePathBuilder pathBuilder, FsgsDataContext context)
			: base(context)
		{
			_pathBuilder = pathBuilder;
		}

		protected override void MapSignContentToStorage(ISignature bEntity, Signature sEntity)
		{
			var ico = sEntity.Store.Connection.Company.Identifier;
			// File.Create overwrites any existing file, so each write replaces the whole
			// signature.
			using (var outputStream = File.Create(_pathBuilder.GetPathForSignature(ico, sEntity.Document.Identifier, sEntity.Document.CreationDate))
			)
			{
				bEntity.Content.Position = 0;
				bEntity.Content.StreamCopyTo(outputStream);
			}
		}

		protected override void MapSignContentFromStore(Signature sEntity, ISignature bEntity)
		{
			var ico = sEntity.Store.Connection.Company.Identifier;
			var path = _pathBuilder.GetPathForSignature(ico, sEntity.Document.Identifier, sEntity.Document.CreationDate);
			// A missing file is not an error: Content is simply left as it was.
			if (File.Exists(path))
			{
				using (var inputStream = File.OpenRead(path))
				{
					// Copying starts at the beginning of Content, and the stream is rewound
					// afterwards so callers read it from the start.
					bEntity.Content.Position = 0;
					inputStream.Position = 0;
					inputStream.StreamCopyTo(bEntity.Content);
					bEntity.Content.Position = 0;
				}
			}
		}
	}
}
