/*
 * Keeps document content in a file whose path comes from the company identifier, document
 * identifier and creation date.
 */
namespace LANBEREL.Fsrar.DAL.Implementation.Mappers {
	using System.IO;
	using System.Data.Linq;
	
	using LANBEREL.Utility.Extensions;
	using Entities;
	using DataContext;
	using Utility;
	using UnitOfWork;
	using UnitOfWork.Linq2Sql;
	
	internal class FilestoreDocumentMapper : AbstractDocumentMapper 
	{
		protected IFilePathBuilder _pathBuilder;
		
		public FilestoreDocumentMapper(IFilePathBuilder pathBuilder, FsrarDataContext context, IRepositoryMapper<ISignature, Signature> signMapper) : base(context, signMapper)
		{
			_pathBuilder = pathBuilder;
		}

		protected override void MapSignContentToStorage(IDocument bEntity, Document sEntity)
		{
			// The file is written as soon as mapping runs, not on submit, and File.Create
			// overwrites any earlier file at that path. The same three values must give the same
			// path on load.
			using(FileStream fileStream = File.Create(_pathBuilder.GetPathForDocument(sEntity.Connection.Company.Identifier, sEntity.Identifier, sEntity.CreationDate)))
			{
				bEntity.Content.Position = 0;
				bEntity.Content.StreamCopyTo(fileStream);
			}
		}
		
		protected override byte[] GetContentFromStore(Document sEntity)
		{
			string path = _pathBuilder.GetPathForDocument(sEntity.Connection.Company.Identifier, sEntity.Identifier, sEntity.CreationDate);
			// A missing file loads as empty content.
			if (!File.Exists(path))
			{
				return new byte[0];
			}
			using (FileStream fileStream = File.OpenRead(path))
			{
				return fileStream.ReadAllBytes();
			}
		}
	}
}
