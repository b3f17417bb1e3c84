/*
 * Maps signatures between the business ISignature and the stored Signature row. The shared scalar
 * fields are copied here in both directions. Each direction then hands the signature content to an
 * abstract hook that a subclass implements for its own storage, and subclasses also supply
 * GetSignContentFromStore to return the stored content as raw bytes.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    internal abstract class AbstractSignatureMapper : LinqToSqlMapper<ISignature, Signature, EdoDataContext>
    {
        public AbstractSignatureMapper(EdoDataContext context)
            : base(context)
        {
        
        }

        protected abstract void MapSignContentToStorage(ISignature bEntity, Signature sEntity);
        protected abstract void MapSignContentFromStore(Signature sEntity, ISignature bEntity);
        protected abstract byte[] GetSignContentFromStore(Signature sEntity);

        public override void MapBusinesToStorage(ISignature bEntity, Signature sEntity)
        {
            sEntity.CheckDate = bEntity.CheckDate;
            sEntity.ReasonIncorrect = bEntity.ReasonIncorrect;
            sEntity.Thumbprint = bEntity.CertificateThumbprint;
            // The enum is narrowed to a byte by an unchecked cast, so only values 0 to 255 survive
            // the round trip.
            sEntity.Type = (byte)bEntity.Type;
            sEntity.Verified = bEntity.IsCorrect;
            sEntity.Name = bEntity.Name;
            MapSignContentToStorage(bEntity, sEntity);
        }

        public override void MapStorageToBusines(Signature sEntity, ISignature bEntity)
        {
            bEntity.CheckDate = sEntity.CheckDate;
            bEntity.ReasonIncorrect = sEntity.ReasonIncorrect;
            // The cast does not validate, so a stored byte with no matching SignatureType member
            // still becomes an unnamed enum value.
            bEntity.Type = (SignatureType)sEntity.Type;
            bEntity.IsCorrect = sEntity.Verified;
            bEntity.CertificateThumbprint = sEntity.Thumbprint;
            bEntity.Name = sEntity.Name;
            MapSignContentFromStore(sEntity, bEntity);
        }

        /// <summary>
        /// Builds a new SignatureEntity and fills it through the two-argument overload.
        /// </summary>
        public override ISignature MapStorageToBusines(Signature sEntity)
        {
            var bEntity = new SignatureEntity();
            MapStorageToBusines(sEntity, bEntity);
            return bEntity;
        }

    }
}
