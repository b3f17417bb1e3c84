/*
 * Keeps document content as one file per document, at a path built from the company identifier of
 * the document's store connection, the document identifier and its creation date. Writes create or
 * overwrite the file. MapDocContentFromStore lets File.OpenRead throw when the file is absent,
 * while GetDocContentFromStore returns an empty array instead.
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
	internal class FilestoreDocumentMapper : AbstractDocumentMapper
	{
		private IFilePathBuilder _pathBuilder;

		public FilestoreDocumentMapper(IFilePathBuilder pathBuilder, IRepositoryMapper<ISignature, Content.DataContext.Signature> signatureMapper, Func<PfrDataContext> context)
			: base(signatureMapper, context)
		{
			_pathBuilder = pathBuilder;
		}

		protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
		{
			// The write path takes identifier and date from bEntity and the read paths take them
			// from sEntity, so both must agree for the file to be found again.
			string documentFilePath = _pathBuilder.GetPathForDocument(GetDocumentStore(sEntity).Connection.Company.Identifier, bEntity.Identifier.ToString(), bEntity.CreationDate);
			using (FileStream dms = File.Create(documentFilePath))
			{
				bEntity.Content.Position = 0;
				bEntity.Content.StreamCopyTo(dms);
			}
		}

		protected override void MapDocContentFromStore(Document sEntity, IDocument bEntity)
		{
			string fileName = _pathBuilder.GetPathForDocument(GetDocumentStore(sEntity).Connection.Company.Identifier, sEntity.Identifier, sEntity.CreationDate);
			using (FileStream  dms = File.OpenRead(fileName))
			{
				bEntity.Content.Position = 0;
				dms.Position = 0;
				dms.StreamCopyTo(bEntity.Content);
			    bEntity.Content.Position = 0;
			}
		}

		protected override Byte[] GetDocContentFromStore(Document sEntity)
		{
			string path = _pathBuilder.GetPathForDocument(GetDocumentStore(sEntity).Connection.Company.Identifier, sEntity.Identifier, sEntity.CreationDate);
			if (!File.Exists(path))
				return new byte[] {  };
			
			using (FileStream  dms = File.OpenRead(path))
				return dms.ReadAllBytes();
		}
	}
}
