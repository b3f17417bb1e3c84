/*
 * Maps signature records between the business signature entity and its LINQ to SQL row, copying
 * the scalar fields here and leaving the signature bytes to derived classes through three abstract
 * hooks. Saving copies the fields and then calls the content-to-storage hook. Loading into an
 * existing entity copies the fields and then fills the content at once. Loading into a new entity
 * returns a proxy that fetches the bytes only when its content is first read.
 */
using System;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions.StreamExtensions;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    using Entity = ISignature;
    using Model = Content.DataContext.Signature;

    /// <summary>
    /// Derived classes decide where the signature bytes live; this class only fixes when each
    /// content hook is called.
    /// </summary>
    internal abstract class AbstractSignatureMapper : LinqToSqlMapper<Entity, Model, TaxDataContext>
    {
		public AbstractSignatureMapper(TaxDataContext context)
			: base(context)
		{ }

	    protected abstract void MapSignContentToStorage(Entity bEntity, Model sEntity);

		protected abstract void MapSignContentFromStore(Model sEntity, Entity bEntity);
	    protected abstract byte[] GetSignContentFromStore(Model sEntity);


		public override void MapBusinesToStorage(Entity bEntity, Model sEntity)
		{
			sEntity.Identifier = bEntity.Identifier.ToString();
			sEntity.CertThumbprint = bEntity.CertificateThumbprint;
			// The signer role enum is stored as a byte, so its values must fit in 0–255 to
			// round-trip.
			sEntity.Role = (byte)bEntity.SignerRole;
			sEntity.Name = bEntity.Name;
			sEntity.ErrorDescription = bEntity.ErrorDescription;
			sEntity.IsValid = bEntity.IsValid;
			sEntity.CertificateNote = bEntity.CertificateNote;

			MapSignContentToStorage(bEntity, sEntity);
		}

		public override void MapStorageToBusines(Model sEntity, Entity bEntity)
		{
			SharedMapStorageToBuisnes(sEntity, bEntity);

			MapSignContentFromStore(sEntity, bEntity);
		}

	    public override Entity MapStorageToBusines(Model sEntity)
	    {
		    // The lambda captures sEntity, so the row must still be usable when the proxy's
		    // content is first read, not only now.
		    var proxy = new ProxySignatureEntity(s => s.WriteData(GetSignContentFromStore(sEntity)));
		    SharedMapStorageToBuisnes(sEntity, proxy);
		    return proxy;
	    }

	    private static void SharedMapStorageToBuisnes(Model sEntity, Entity bEntity)
	    {
		    // The identifier is stored as text, and the Guid constructor throws if the column
		    // holds anything that is not a GUID.
		    bEntity.Identifier = new Guid(sEntity.Identifier);
		    bEntity.CertificateThumbprint = sEntity.CertThumbprint;
		    bEntity.SignerRole = (SignerRole)sEntity.Role;
		    bEntity.Name = sEntity.Name;
		    bEntity.ErrorDescription = sEntity.ErrorDescription;
		    bEntity.CertificateNote = sEntity.CertificateNote;
		    bEntity.IsValid = sEntity.IsValid;
	    }
    }
}
