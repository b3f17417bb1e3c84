/*
 * Stores a signature's content as binary data in the row's Store and reads it back into the
 * business signature's stream. On saving, the whole stream is copied from its start. On loading,
 * the stored bytes are written into the stream, which is then rewound.
 */
namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    using Entities;
    using Content.DataContext;
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Подпись
    /// </summary>
    internal class DatabaseSignatureMapper : AbstractSignatureMapper
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="context"></param>
        public DatabaseSignatureMapper(PribevioDataContext context) : base(context)
        {
        }

        /// <seealso cref="AbstractSignatureMapper.MapSignContentToStorage"/>
        protected override void MapSignContentToStorage(ISignature bEntity, Signature sEntity)
        {
            // The stream is rewound first so the copy starts at its beginning.
            bEntity.Content.Position = 0;
            sEntity.Store.BinaryData = new System.Data.Linq.Binary(bEntity.Content.ReadAllBytes());
        }

        /// <seealso cref="AbstractSignatureMapper.MapSignContentFromStore"/>
        protected override void MapSignContentFromStore(Signature sEntity, ISignature bEntity)
        {
            // Without a Store row the business content is left untouched.
            if (sEntity.Store.IsNotNull())
            {
                var bytes = sEntity.Store.BinaryData.ToArray();
                bEntity.Content.Write(bytes, 0, bytes.Length);
                // Write leaves the position at the end of the written bytes, so the stream is
                // rewound for callers to read from the start.
                bEntity.Content.Position = 0;
            }
        }
    }
}
