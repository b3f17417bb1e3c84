/*
 * Copies signature fields between the business ISignature and its Signature row, and leaves the
 * signature content to subclasses through two abstract hooks that run after the plain fields are
 * set. On write, a row without a Store gets a new one that reuses the Connection of its document's
 * store, so the content hook can rely on sEntity.Store being present. A read with no target builds
 * a new SignatureEntity and fills it through the two-argument overload.
 */
using System;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.DAL.Implementation.Mappers
{
	internal abstract class AbstractSignatureMapper : LinqToSqlMapper<ISignature, Content.DataContext.Signature, PfrDataContext>
	{
		public AbstractSignatureMapper(Func<PfrDataContext> context) : base(context){ }

		public override void MapBusinesToStorage(ISignature bEntity, Content.DataContext.Signature sEntity)
		{
			sEntity.Identifier = bEntity.Identifier.ToString();
			sEntity.CertThumbprint = bEntity.CertThumbprint;
			sEntity.Type = (byte)bEntity.Type;
			sEntity.FileName = bEntity.Name;
			sEntity.Verified = bEntity.Verified;
			// Needs sEntity.Document and that document's Store to be set whenever the row has no
			// Store yet.
			if (sEntity.Store.IsNull())
				sEntity.Store = new Content.DataContext.Store() { Connection = sEntity.Document.Store.Connection };
			MapSignContentToStorage(bEntity, sEntity);
			
		}

		protected abstract void MapSignContentToStorage(ISignature bEntity, Content.DataContext.Signature sEntity);
		protected abstract void MapSignContentFromStore(Content.DataContext.Signature sEntity, ISignature bEntity);

		public override void MapStorageToBusines(Content.DataContext.Signature sEntity, ISignature bEntity)
		{
			// Identifier was written with Guid.ToString, so this parse round-trips; any other
			// string throws FormatException.
			bEntity.Identifier = new Guid(sEntity.Identifier);
			bEntity.CertThumbprint = sEntity.CertThumbprint;
			bEntity.Type = (SignerRole)sEntity.Type;
			bEntity.Name=sEntity.FileName;
			bEntity.Verified=sEntity.Verified;
			MapSignContentFromStore(sEntity, bEntity);
		}


		public override ISignature MapStorageToBusines(Content.DataContext.Signature sEntity)
		{
			var businesEntity = new SignatureEntity();
			MapStorageToBusines(sEntity, businesEntity);
			return businesEntity;
		}
	}
}
