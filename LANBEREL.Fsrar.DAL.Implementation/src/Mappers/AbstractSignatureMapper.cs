/*
 * Provides the two-way mapping between a signature business object and its row. The identifier (a
 * Guid stored as text), the certificate thumbprint and the verified flag are copied directly.
 * Where the signature content is written and read from is left to subclasses.
 */
using System;
using System.IO;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Implementation.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Fsrar.DAL.Implementation.Utility;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsrar.DAL.Implementation.Mappers
{
    internal abstract class AbstractSignatureMapper : LinqToSqlMapper<ISignature, Signature, FsrarDataContext>
    {
        public AbstractSignatureMapper(FsrarDataContext context)
            : base(context) { }

        public override void MapBusinesToStorage(ISignature bEntity, Signature sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.CertThumbprint = bEntity.CertThumbprint;
            sEntity.Verified = bEntity.Verified;

            // Content is written only when the business object reports a change. The row's
            // Identifier is already set above, and a subclass that builds a file path from it
            // depends on that.
            if (bEntity.IsContentChanged)
                MapSignContentToStorage(bEntity, sEntity);
        }

        public override void MapStorageToBusines(Signature sEntity, ISignature bEntity)
        {
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.CertThumbprint = sEntity.CertThumbprint;
            bEntity.Verified = sEntity.Verified;
        }

        public override ISignature MapStorageToBusines(Signature sEntity)
        {
            // No content is read here; the delegate fills the stream it is given with the stored
            // bytes and rewinds it to 0, reading from the row captured now.
            ISignature o = new SignatureEntity((Stream content) =>
            {
                content.WriteData(GetContentFromStore(sEntity));
                content.Position = 0;
            });
            MapStorageToBusines(sEntity, o);
            return o;
        }

        protected abstract void MapSignContentToStorage(ISignature bEntity, Signature sEntity);
        protected abstract byte[] GetContentFromStore(Signature sEntity);
    }
}
