using System.Data.Linq;
using System.IO;
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    /// <summary>
    /// Keeps the transport package of a transfer in a store row of the database.
    /// </summary>
    internal class DatabaseTransferMapper : AbstractTransferMapper
    {
        public DatabaseTransferMapper(IRepositoryMapper<IConnection, Connection> connectionMapper, TaxDataContext context)
            : base(connectionMapper, context)
        {
        }

        /// <summary>
        /// The package goes into a new store row written in 1 MiB chunks; the former row is deleted.
        /// </summary>
        protected override void MapContentToStorage(ITransfer bEntity, Transfer sEntity)
        {
            if (sEntity.StoreID.HasValue && sEntity.StoreID != 0)
            {
                DataContext.Stores.DeleteOnSubmit(DataContext.Stores.First(s => s.ID == sEntity.StoreID.Value));
            }
            sEntity.StoreID = DataContext.Tax_Store_Create();
            StreamHelper.ReadToAction(bEntity.Content, (currentPosition, readedBytesCount, portion) =>
            {
                DataContext.Tax_Store_Write(sEntity.StoreID.Value, currentPosition, readedBytesCount, new Binary(portion));
            }, 1048576);
        }

        /// <summary>
        /// A transfer without a store row gives an empty package.
        /// </summary>
        protected override void MapContentFromStore(Transfer sEntity, Stream targetStream)
        {
            var content = sEntity.Store == null || sEntity.Store.BinaryData == null ? new byte[0] : sEntity.Store.BinaryData.ToArray();
            targetStream.Write(content, 0, content.Length);
        }
    }
}
