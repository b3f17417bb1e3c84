/*
 * Copies address data both ways between the business IAddress and the LINQ to SQL Address row,
 * field by field. The two-argument methods fill a target that already exists. The one-argument
 * MapStorageToBusines creates an AddressEntity and fills it through the two-argument
 * storage-to-business copy. The identifier is a Guid on the business side and its string form in
 * storage, and the address type is an enum on the business side and a byte in storage.
 */
using System;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.OrgStructure.DAL.Implementation.Content.Mappers
{
	class AddressMapper : LinqToSqlMapper<IAddress, Address, OrgStructureDataContext>
	{
		public AddressMapper(OrgStructureDataContext context) : base(context)
		{
			
		}

		public override void MapBusinesToStorage(IAddress bEntity, Address sEntity)
		{
			// Guid.ToString() gives the hyphenated 36-character form. MapStorageToBusines parses
			// it back with new Guid, which throws FormatException if the stored text is not a
			// valid GUID.
			sEntity.Identifier = bEntity.Identifier.ToString();
			// The enum is stored as a byte, so its values must fit in 0–255 to come back
			// unchanged.
			sEntity.AddressType = (byte)bEntity.AddressType;
			sEntity.Apartment = bEntity.Apartment;
			sEntity.City = bEntity.City;
			sEntity.Country = bEntity.Country;
			sEntity.District = bEntity.District;
			sEntity.PlanningStructure = bEntity.PlanningStructure;
			sEntity.ForeignAddress = bEntity.ForeignAddress;
			sEntity.House = bEntity.House;
			sEntity.Housing = bEntity.Housing;
			sEntity.Postcode = bEntity.Postcode;
			sEntity.Region = bEntity.Region;
			sEntity.Street = bEntity.Street;
			sEntity.InhabitedLocality = bEntity.InhabitedLocality;
			sEntity.KladrCode = bEntity.KladrCode;
            sEntity.FiasIdentifier = bEntity.FiasIdentifier;
		}

		public override void MapStorageToBusines(Address sEntity, IAddress bEntity)
		{
            bEntity.Identifier = new Guid(sEntity.Identifier);
			// AddressType is a nullable column. .Value throws InvalidOperationException when the
			// row has no type, so every row read through this mapper needs one.
			bEntity.AddressType = (AddressType)sEntity.AddressType.Value;
			bEntity.Apartment = sEntity.Apartment;
			bEntity.City = sEntity.City;
			bEntity.Country = sEntity.Country;
			bEntity.District = sEntity.District;
			bEntity.PlanningStructure = sEntity.PlanningStructure;
			bEntity.ForeignAddress = sEntity.ForeignAddress;
			bEntity.House = sEntity.House;
			bEntity.Housing = sEntity.Housing;
			bEntity.Postcode = sEntity.Postcode;
			bEntity.Region = sEntity.Region;
			bEntity.Street = sEntity.Street;
			bEntity.InhabitedLocality = sEntity.InhabitedLocality;
			bEntity.KladrCode = sEntity.KladrCode;
            bEntity.FiasIdentifier = sEntity.FiasIdentifier;
		}

		public override IAddress MapStorageToBusines(Address sEntity)
		{
			var result = new AddressEntity();
			MapStorageToBusines(sEntity, result);
			return result;
		}
	}
}
