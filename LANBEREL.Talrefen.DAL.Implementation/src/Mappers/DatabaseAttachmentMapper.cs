/*
 * Keeps attachment content in a database Store row: writing fills the row's binary data from the
 * rewound content stream, and reading looks the Store up by StoreID.
 */
using System;
using System.Data.Linq;
using System.Linq;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Talrefen.DAL.Implementation.Mappers
{
	internal class DatabaseAttachmentMapper : AbstractAttachmentMapper
	{
		public DatabaseAttachmentMapper(Func<TalrefenDataContext> contextAccessor) : base(contextAccessor)
		{

		}

		protected override void MapAttachmentContentToStorage(IAttachment bEntity, Attachment sEntity)
		{
			if(sEntity.Store.IsNull())
				sEntity.Store = new Store();

			bEntity.Content.Position = 0;
			sEntity.Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
		}

		protected override byte[] GetContentFromStore(Attachment sEntity)
		{
			// A null StoreID means no content was stored, so an empty array is returned.
			if (sEntity.StoreID == null)
				return new byte[0];

			var store = DataContext.Stores.First(s => s.ID == sEntity.StoreID);
			return store.BinaryData.ToArray();
		}
	}
}
