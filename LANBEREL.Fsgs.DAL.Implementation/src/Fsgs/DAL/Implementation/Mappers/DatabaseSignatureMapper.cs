/*
 * Keeps signature bytes inside the database, in the Binary column of the signature's own Store
 * row.
 */
using System.Data.Linq;

using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
	internal class DatabaseSignatureMapper
		: AbstractSignatureMapper
	{
		public DatabaseSignatureMapper(FsgsDataContext context)
			: base(context)
		{
		}

		protected override void MapSignContentToStorage(ISignature bEntity, Signature sEntity)
		{
			// Rewinding makes the whole stream get saved regardless of where it was last read; the
			// base class has already ensured Store exists.
			bEntity.Content.Position = 0;
			sEntity.Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
		}

		protected override void MapSignContentFromStore(Signature sEntity, ISignature bEntity)
		{
			// Without a Store row, Content is left untouched; otherwise the bytes are written at
			// the current position and the stream is rewound for the caller.
			if (sEntity.Store.IsNotNull())
			{
				var bytes = sEntity.Store.BinaryData.ToArray();
				bEntity.Content.Write(bytes, 0, bytes.Length);
				bEntity.Content.Position = 0;
			}
		}
	}
}
