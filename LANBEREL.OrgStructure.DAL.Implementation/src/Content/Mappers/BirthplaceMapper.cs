/*
 * Maps birthplace data between the business IBirthplace and the stored Birthplace row: the
 * identifier plus country, region, district and city. The one-argument MapStorageToBusines builds
 * a BirthplaceEntity and fills it through the two-argument overload.
 */
using System;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.OrgStructure.DAL.Implementation.Content.Mappers
{
    class BirthplaceMapper
        : LinqToSqlMapper<IBirthplace, Birthplace, OrgStructureDataContext>
    {
        public BirthplaceMapper(OrgStructureDataContext context) : base(context)
        { }

        public override void MapBusinesToStorage(IBirthplace bEntity, Birthplace sEntity)
        {
            // The Guid is stored as text and parsed back on read. The stored value must stay a
            // valid GUID string, or reading throws FormatException.
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.City = bEntity.City;
            sEntity.Country = bEntity.Country;
            sEntity.District = bEntity.District;
            sEntity.Region = bEntity.Region;
        }

        public override void MapStorageToBusines(Birthplace sEntity, IBirthplace bEntity)
        {
            bEntity.Identifier = new Guid(sEntity.Identifier.ToString());
            bEntity.City = sEntity.City;
            bEntity.Country = sEntity.Country;
            bEntity.District = sEntity.District;
            bEntity.Region = sEntity.Region;
        }

        public override IBirthplace MapStorageToBusines(Birthplace sEntity)
        {
            var result = new BirthplaceEntity();
            MapStorageToBusines(sEntity, result);
            return result;
        }
    }
}
