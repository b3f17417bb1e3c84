using System.Data.Linq;
using System.IO;
using System.Linq;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Pribevio.DAL.Implementation.Content.Mappers;
using LANBEREL.Pribevio.DAL.Implementation.Utility;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
	internal class DatabaseDisabiltySheetMapper : AbstractDisabiltySheetMapper
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DatabaseDisabiltySheetMapper"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="connectionMapper">The connection mapper.</param>
		public DatabaseDisabiltySheetMapper(PribevioDataContext context, IRepositoryMapper<IConnection, Connection> connectionMapper)
			: base(connectionMapper, context)
		{
		}

		/// <summary>
		/// Maps the document content to storage.
		/// </summary>
		/// <param name="bEntity">The b entity.</param>
		/// <param name="sEntity">The s entity.</param>
		protected override void MapDocumentContentToStorage(IDisabiltySheet bEntity, Content.DataContext.DisabiltySheet sEntity)
		{

			// The connection is looked up on every save even though it is used only when a new
			// store record is created.
			var connId = bEntity.Connection.Identifier.ToString();
			var conn = LANBEREL.Pribevio.DAL.Implementation.Content.DataContext.PribevioDataQueries.ConnectionByID(this.DataContext, connId);
			if (sEntity.Store.IsNull())
			{
				sEntity.Store = new Store {Connection = conn};
			}

			// New store records are created even when content is unchanged, so every sheet gets a
			// store tied to its connection.
			if (bEntity.IsContentChanged)
			{
				bEntity.Content.Position = 0;
				sEntity.Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
			}
		}

		/// <summary>
		/// Gets the stream containing document content from store.
		/// </summary>
		/// <param name="sEntity">The s entity.</param>
		/// <returns></returns>
		protected override Stream GetDocContentFromStore(Content.DataContext.DisabiltySheet sEntity)
		{
			// A missing store ID, store row or binary all yield an empty stream, so callers always
			// get a stream.
			if (sEntity.StoreID == null)
			{
				return new MemoryStream();
			}

			var store =
				(from s in DataContext.Stores
				 where s.ID == sEntity.StoreID.Value
				 select s).FirstOrDefault();

			return store.IsNull() || store.BinaryData.IsNull()
				? new MemoryStream()
				: store.BinaryData.ToArray().AsStream();
		}
	}

	internal class FilestoreDisabilteSheetMapper : AbstractDisabiltySheetMapper
	{
		private IFilePathBuilder _pathBuilder;

		/// <summary>
		/// Initializes a new instance of the <see cref="FilestoreDisabilteSheetMapper"/> class.
		/// </summary>
		/// <param name="pathBuilder">The path builder.</param>
		/// <param name="context">The context.</param>
		/// <param name="connectionMapper">The connection mapper.</param>
		public FilestoreDisabilteSheetMapper(IFilePathBuilder pathBuilder, PribevioDataContext context, IRepositoryMapper<IConnection, Connection> connectionMapper)
			: base(connectionMapper, context)
		{
			_pathBuilder = pathBuilder;
		}

		#region Overrides of AbstractDisabiltySheetMapper

		/// <summary>
		/// Needs sEntity.Store and its connection to already exist; this mapper does not create
		/// them.
		/// </summary>
		protected override void MapDocumentContentToStorage(IDisabiltySheet bEntity, Content.DataContext.DisabiltySheet sEntity)
		{
			if (bEntity.IsContentChanged)
			{
				using (var fs = File.Create(
					_pathBuilder.GetPathForDocument(sEntity.Store.Connection.Company.Identifier,
												bEntity.Identifier.ToString(),
												bEntity.CreateDate)))
				{
					bEntity.Content.Position = 0;
					bEntity.Content.StreamCopyTo(fs);
				}
			}
		}

		/// <summary>
		/// A missing file yields an empty stream; the returned file stream belongs to the caller,
		/// who must dispose it.
		/// </summary>
		protected override Stream GetDocContentFromStore(Content.DataContext.DisabiltySheet sEntity)
		{
			string path = _pathBuilder.GetPathForDocument(sEntity.Store.Connection.Company.Identifier,
															  sEntity.Identifier,
															  sEntity.CreateDate);
			if (!File.Exists(path))
			{
				return new MemoryStream();
			}

			return File.OpenRead(path);
		}

		#endregion
	}
}
