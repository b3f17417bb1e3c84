/*
 * Copies an ordered statement's content bytes into the store row linked to its storage entity, and
 * reads them back from that row.
 */
using System.Data.Linq;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.DAL.Implementation.Content.DataContext;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.DAL.Implementation.EGRUL.Mappers
{
    internal class DatabaseOrderedStatementMapper : AbstractOrderedStatementMapper
    {
        public DatabaseOrderedStatementMapper(
            IInnFactory innFactory, 
            IOgrnFactory ogrnFactory,
            ContractorsCheckDataContext context)
            : base(innFactory, ogrnFactory, context)
        {
        }

        protected override void MapContentToStorage(IOrderedStatement bEntity, Egrul_OrderedStatement sEntity)
        {
            // Content is written only when marked changed, so unchanged statements keep their
            // existing stored bytes.
            if (bEntity.IsContentChanged)
            {
                // A missing store row is created on first write.
                if (sEntity.Egrul_Store.IsNull())
                {
                    sEntity.Egrul_Store = new Egrul_Store();
                }
                sEntity.Egrul_Store.BinaryData = new Binary(bEntity.Content);
            }
        }

        protected override byte[] GetContentFromStore(Egrul_OrderedStatement sEntity)
        {
            // Reading expects the store row and its data to be present.
            return sEntity.Egrul_Store.BinaryData.ToArray();
        }
    }
}
