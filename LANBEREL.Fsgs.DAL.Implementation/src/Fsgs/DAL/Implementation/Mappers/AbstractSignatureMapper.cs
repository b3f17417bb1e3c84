/*
 * Copies signature fields between the business ISignature and the stored Signature row in both
 * directions, leaving where the signature bytes live to subclasses through two abstract hooks. On
 * write, a missing Store row is created before the content hook runs, so the hook can rely on
 * sEntity.Store being set. The one-argument read builds a new SignatureEntity and fills it through
 * the two-argument overload.
 */
using System.Data.Linq;

using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
	/// <summary>
	/// Zakladni abstrakce pro mapovani signature ulozenych v ruznem ulozisti
	/// </summary>
	internal abstract class AbstractSignatureMapper
		: LinqToSqlMapper<ISignature, Signature, FsgsDataContext>
	{
		public AbstractSignatureMapper(FsgsDataContext context)
			: base(context)
		{
		}

		public override void MapBusinesToStorage(ISignature bEntity, Signature sEntity)
		{
			sEntity.CertThumbprint = bEntity.CertificateThumbprint;
			sEntity.CertificateNote = bEntity.CertificateNote;
			sEntity.Note = bEntity.Note;
			// The enum is stored as a byte and cast back on read, so its values must fit in 0–255.
			sEntity.Type = ((byte)(bEntity.Type));
			sEntity.Verified = bEntity.Verified;
			// A signature without its own Store gets one bound to the same connection as its
			// document's store, which requires sEntity.Document and its Store to be loaded.
			if (sEntity.Store.IsNull())
			{
				sEntity.Store = new Store
					{
						Connection = sEntity.Document.Store.Connection
					};
			}

			// Content is mapped last, after the Store row is guaranteed to exist.
			MapSignContentToStorage(bEntity, sEntity);
		}

		public override void MapStorageToBusines(Signature sEntity, ISignature bEntity)
		{
			bEntity.CertificateThumbprint = sEntity.CertThumbprint;
			bEntity.CertificateNote = sEntity.CertificateNote;
			bEntity.Note = sEntity.Note;
			bEntity.Verified = sEntity.Verified;
			bEntity.Type = ((LANBEREL.FSGS.DAL.Enums.SignatureType)(sEntity.Type));
			MapSignContentFromStore(sEntity, bEntity);
		}

		public override ISignature MapStorageToBusines(Signature sEntity)
		{
			var bEntity = new SignatureEntity();
			this.MapStorageToBusines(sEntity, bEntity);
			return bEntity;
		}

		protected abstract void MapSignContentToStorage(ISignature bEntity, Signature sEntity);

		protected abstract void MapSignContentFromStore(Signature sEntity, ISignature bEntity);
	}
}
