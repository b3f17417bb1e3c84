/*
 * Keeps document content in the database, in a Store row attached to the document.
 */
namespace LANBEREL.Fsrar.DAL.Implementation.Mappers {
	using System.Linq;
	using System.Data.Linq;
	
	using LANBEREL.Utility.Extensions;
	using Entities;
	using DataContext;
	using UnitOfWork;
	using UnitOfWork.Linq2Sql;
	
	internal class DatabaseDocumentMapper : AbstractDocumentMapper 
	{
		public DatabaseDocumentMapper(FsrarDataContext context, IRepositoryMapper<ISignature, Signature> signMapper) : base(context, signMapper)
		{
		}

		protected override void MapSignContentToStorage(IDocument bEntity, Document sEntity)
		{
			// Rewinds so the read starts from the first byte, even if the stream was read before.
			bEntity.Content.Position = 0;
			if (sEntity.Store == null)
			{
				sEntity.Store = new Store();
			}
			sEntity.Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
		}
		
		protected override byte[] GetContentFromStore(Document sEntity)
		{
			if(sEntity.Store.IsNotNull())
			{
				return sEntity.Store.BinaryData.ToArray();
			}
			// A document with no Store row loads as empty content.
			return new byte[0];
		}
	}
}
