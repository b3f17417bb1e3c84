/*
 * Converts addresses between the business interface and the LINQ to SQL row, either filling a
 * given target in place or, on load, building a fresh business entity through the in-place
 * overload.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using Microsoft.Practices.ServiceLocation;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    /// <summary>
    /// Copies address fields one to one in both directions; AddressType is stored as its integer
    /// value.
    /// </summary>
    internal class AddressMapper : LinqToSqlMapper<IAddress, Edo_Address, EdoDataContext>
	{
        /// <summary>
        /// The context is only handed to the base class; none of the mapping below queries it.
        /// </summary>
        public AddressMapper(EdoDataContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Every listed column is overwritten, nulls included, so a partly filled business address
        /// blanks the matching row fields.
        /// </summary>
        public override void MapBusinesToStorage(Entities.IAddress bEntity, Edo_Address sEntity)
        {
            sEntity.Apartment = bEntity.Apartment;
            sEntity.Area = bEntity.Area;
            sEntity.City = bEntity.City;
            sEntity.Country = bEntity.Country;
            sEntity.ForeignAddress = bEntity.ForeignAddress;
            sEntity.Home = bEntity.Home;
            sEntity.Housing = bEntity.Housing;
            sEntity.Index = bEntity.Index;
            sEntity.InhabitedLocality = bEntity.InhabitedLocality;
            sEntity.Region = bEntity.Region;
            sEntity.Street = bEntity.Street;
            sEntity.Type = (int)bEntity.AddressType;
        }

        /// <summary>
        /// No key or identifier is copied here, so the target keeps whatever identity it already
        /// had.
        /// </summary>
        public override void MapStorageToBusines(Edo_Address sEntity, Entities.IAddress bEntity)
        {
            bEntity.Apartment = sEntity.Apartment;
            bEntity.Area = sEntity.Area;
            bEntity.City = sEntity.City;
            bEntity.Country = sEntity.Country;
            bEntity.ForeignAddress = sEntity.ForeignAddress;
            bEntity.Home = sEntity.Home;
            bEntity.Housing = sEntity.Housing;
            bEntity.Index = sEntity.Index;
            bEntity.InhabitedLocality = sEntity.InhabitedLocality;
            bEntity.Region = sEntity.Region;
            bEntity.Street = sEntity.Street;
            // A stored type outside the AddressType members still casts and yields an undefined
            // enum value.
            bEntity.AddressType = (AddressType)sEntity.Type;
        }

        /// <summary>
        /// Always returns a new AddressEntity filled from the row.
        /// </summary>
        public override IAddress MapStorageToBusines(Edo_Address sEntity)
        {
            var address = new AddressEntity();
            // Delegating to the in-place overload keeps both load paths in step, so a field added
            // there also reaches newly created entities.
            MapStorageToBusines(sEntity, address);
            return address;
        }
	}
}
