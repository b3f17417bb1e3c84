/*
 * Copies the nine address fields one to one between the business IAddress and the stored Address
 * row, with no conversion or lookups.
 */
namespace LANBEREL.Fsrar.DAL.Implementation.Mappers
{
	using LANBEREL.Utility.Extensions;
	using Entities;
	using DataContext;
	using Enums;
	using LANBEREL.Repository.Enums;
	using UnitOfWork;
	using UnitOfWork.Linq2Sql;
	
	using Utility;
	
	internal class AddressMapper : LinqToSqlMapper<IAddress, Address, FsrarDataContext>
	{
		public AddressMapper(FsrarDataContext context) : base(context)
		{
		}
		
		/// <summary>
		/// Overwrites every address field of the stored row, including with nulls from the business
		/// entity.
		/// </summary>
		public override void MapBusinesToStorage(IAddress bEntity, Address sEntity)
		{
			sEntity.City = bEntity.City;
			sEntity.Country = bEntity.Country;
			sEntity.District = bEntity.District;
			sEntity.House = bEntity.House;
			sEntity.Housing = bEntity.Housing;
			sEntity.InhabitedLocality = bEntity.InhabitedLocality;
			sEntity.Postcode = bEntity.Postcode;
			sEntity.Region = bEntity.Region;
			sEntity.Street = bEntity.Street;
		}
		
		/// <summary>
		/// Each field is copied as is, so null or empty values pass through unchanged in both
		/// directions.
		/// </summary>
		public override void MapStorageToBusines(Address sEntity, IAddress bEntity)
		{
			bEntity.City = sEntity.City;
			bEntity.Country = sEntity.Country;
			bEntity.District = sEntity.District;
			bEntity.House = sEntity.House;
			bEntity.Housing = sEntity.Housing;
			bEntity.InhabitedLocality = sEntity.InhabitedLocality;
			bEntity.Postcode = sEntity.Postcode;
			bEntity.Region = sEntity.Region;
			bEntity.Street = sEntity.Street;
		}
		
		/// <summary>
		/// Creates an empty AddressEntity and fills it through the two-argument overload, so both
		/// load paths map the same fields.
		/// </summary>
		public override IAddress MapStorageToBusines(Address sEntity)
		{
			IAddress bEntity = new AddressEntity();
			this.MapStorageToBusines(sEntity, bEntity);
			return bEntity;
		}		  
	}

}
