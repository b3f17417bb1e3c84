/*
 * Converts address data between the storage row type OS_Address and the business interface
 * IAddress using two named AutoMapper profiles, one for each direction, held in the base class's
 * AutoMapperProfiles. Each profile is checked with AssertConfigurationIsValid right after it is
 * added, so a mismatched member fails at setup rather than during a later map call. The
 * ContinueMap hooks are empty, so all field copying happens in these profiles.
 */
using AutoMapper;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.Repository.DAL;
using System;
using LANBEREL.UnitOfWork.EntityFramework.Mappers;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.Mappers
{
	internal class AddressMapper : EntityAutoMapper<IAddress, OS_Address, OrgStructureDBEntities>
	{
		public AddressMapper(OrgStructureDBEntities context) : base(context) {
		}

		protected override void ContinueMapStorageToBusines(OS_Address sEntity, IAddress bEntity) {
		}

		protected override void ContinueMapBusinesToStorage(IAddress bEntity, OS_Address sEntity) {
		}

		/// <summary>
		/// Returns an empty AddressEntity without reading sEntity, so its fields get their values
		/// only from mapping.
		/// </summary>
		protected override IAddress CreateBusinesEntity(OS_Address sEntity) {
			return new AddressEntity();
		}

		protected override void InitStorageToBusinesAutoMapping() {
			// The storage identifier is turned into a Guid with the Guid constructor, which throws
			// if the stored value is not a valid Guid representation. The address type number is
			// cast directly to the enum, so a stored value of 2 becomes the enum member whose
			// value is 2, even if no member is defined for it.
			AutoMapperProfiles.Add("OS:AddressToBusiness", profile => profile
			.CreateMap<OS_Address, IAddress>()
			.ForMember(b => b.Identifier, a => a.MapFrom(v => new Guid(v.Identifier)))

			.ForMember(b => b.AddressType, a => a.MapFrom(v => (Repository.Enums.AddressType) v.AddressType ))

			.ForMember(b => b.Apartment, a => a.MapFrom(v => v.Apartment))
			.ForMember(b => b.City, a => a.MapFrom(v => v.City))
			.ForMember(b => b.Country, a => a.MapFrom(v => v.Country))
			.ForMember(b => b.District, a => a.MapFrom(v => v.District))
			.ForMember(b => b.ForeignAddress, a => a.MapFrom(v => v.ForeignAddress))
			.ForMember(b => b.House, a => a.MapFrom(v => v.House))
			.ForMember(b => b.Housing, a => a.MapFrom(v => v.Housing))
			.ForMember(b => b.Postcode, a => a.MapFrom(v => v.Postcode))
			.ForMember(b => b.Region, a => a.MapFrom(v => v.Region))
			.ForMember(b => b.InhabitedLocality, a => a.MapFrom(v => v.InhabitedLocality))
			.ForMember(b => b.Street, a => a.MapFrom(v => v.Street))
			.ForMember(b => b.PlanningStructure, a => a.MapFrom(v => v.PlanningStructure)));

			// проверяем корректность маппинга
			Mapper.Configuration.AssertConfigurationIsValid("OS:AddressToBusiness");
		}

		/// <summary>
		/// The address type is cast to int and then widened to long? (for example, an enum value of
		/// 3 is stored as 3L). This is the reverse of the cast used when reading.
		/// IgnoreAllNonExisting is applied to the map before the assertion checks it.
		/// </summary>
		protected override void InitBusinesToStorageAutoMapping() {
			AutoMapperProfiles.Add("OS:AddressToStorage", profile => profile

			// маппинг полей
			.CreateMap<IAddress, OS_Address>()
			.ForMember(b => b.Identifier, a => a.MapFrom(v => v.Identifier))

			.ForMember(b => b.AddressType, a => a.MapFrom(v => (long?) (int) v.AddressType))

			.ForMember(b => b.Apartment, a => a.MapFrom(v => v.Apartment))
			.ForMember(b => b.City, a => a.MapFrom(v => v.City))
			.ForMember(b => b.Country, a => a.MapFrom(v => v.Country))
			.ForMember(b => b.District, a => a.MapFrom(v => v.District))
			.ForMember(b => b.ForeignAddress, a => a.MapFrom(v => v.ForeignAddress))
			.ForMember(b => b.House, a => a.MapFrom(v => v.House))
			.ForMember(b => b.Housing, a => a.MapFrom(v => v.Housing))
			.ForMember(b => b.Postcode, a => a.MapFrom(v => v.Postcode))
			.ForMember(b => b.Region, a => a.MapFrom(v => v.Region))
			.ForMember(b => b.InhabitedLocality, a => a.MapFrom(v => v.InhabitedLocality))
			.ForMember(b => b.Street, a => a.MapFrom(v => v.Street))
			.ForMember(b => b.PlanningStructure, a => a.MapFrom(v => v.PlanningStructure))
			.IgnoreAllNonExisting());
			// проверяем корректность маппинга
			Mapper.Configuration.AssertConfigurationIsValid("OS:AddressToStorage");
		}
	}
}
