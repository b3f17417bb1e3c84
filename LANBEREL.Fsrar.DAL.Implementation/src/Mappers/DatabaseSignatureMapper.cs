/*
 * Keeps signature content in an attached Store row as binary data, creating that row on the first
 * write.
 */
using System.Linq;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Implementation.DataContext;
using System.Data.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsrar.DAL.Implementation.Mappers
{
    internal class DatabaseSignatureMapper : AbstractSignatureMapper
    {
        public DatabaseSignatureMapper(FsrarDataContext context)
            : base(context) { }

        protected override void MapSignContentToStorage(ISignature bEntity, Signature sEntity)
        {
            // The stream is rewound so the whole content is stored, wherever the stream was last
            // read or written.
            bEntity.Content.Position = 0;
            if(sEntity.Store == null) sEntity.Store = new DataContext.Store();
            sEntity.Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
        }

        protected override byte[] GetContentFromStore(Signature sEntity)
        {
            // With no Store row, the signature reads as empty content instead of failing.
            if(sEntity.Store.IsNotNull())
                return sEntity.Store.BinaryData.ToArray();
            return new byte[0];
        }
    }
}
