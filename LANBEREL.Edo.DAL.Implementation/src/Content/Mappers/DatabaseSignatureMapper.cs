/*
 * Keeps signature content in a Store row attached directly to the Signature through its Store
 * navigation property, and creates that row on the first save.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Extensions;
using System.Data.Linq;
using System.Linq;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    internal class DatabaseSignatureMapper : AbstractSignatureMapper
    {
        public DatabaseSignatureMapper(EdoDataContext context)
            : base(context)
        {
        
        }
        
        protected override void MapSignContentToStorage(ISignature bEntity, Signature sEntity)
        {
            // Rewound so the whole stream is copied into the blob.
            bEntity.Content.Position = 0;
            if(sEntity.Store.IsNull())
            {
                sEntity.Store = new DataContext.Store();
            }
            // The full content replaces BinaryData on every save, because no change flag is
            // checked.
            sEntity.Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
        }

        protected override void MapSignContentFromStore(Signature sEntity, ISignature bEntity)
        {
            // A missing Store or null BinaryData leaves the business stream untouched; otherwise
            // the stream is truncated, filled and rewound.
            if(sEntity.Store?.BinaryData != null)
            {
                bEntity.Content.SetLength(0);
                bEntity.Content.WriteData(sEntity.Store.BinaryData.ToArray());
                bEntity.Content.Position = 0;
            }
        }

        protected override byte[] GetSignContentFromStore(Signature sEntity)
        {
            // Returns an empty array, never null, when nothing is stored.
            if(sEntity.Store?.BinaryData == null)
            {
                return new byte[0];
            }

            return sEntity.Store.BinaryData.ToArray();
        }
    }
}
