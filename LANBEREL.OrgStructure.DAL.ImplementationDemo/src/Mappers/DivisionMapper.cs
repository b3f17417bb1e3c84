/*
 * Converts divisions between the stored OS_Division form and the IDivision business form, built on
 * the generic EntityAutoMapper base. Two named AutoMapper profiles copy the plain fields, one per
 * direction. The company link is handled by separate hooks: reading loads the related Company and
 * copies its identifier, and writing looks up the Company by that identifier and attaches it.
 */
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using System;
using System.Linq;
using AM = AutoMapper;
using LANBEREL.UnitOfWork.EntityFramework.Mappers;
using LANBEREL.Repository.DAL;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.Mappers
{
    class DivisionMapper : EntityAutoMapper<IDivision, OS_Division, OrgStructureDBEntities>
    {
        #region Constructors

        public DivisionMapper(OrgStructureDBEntities context)
            : base(context)
        {
        }

        #endregion

        #region Worker methods implementations

        protected override void ContinueMapStorageToBusines(OS_Division sEntity, IDivision bEntity)
        {
            // Loads the related Company so that sEntity.Company can be read on the next lines.
            sEntity.CompanyReference.Load();
            if (sEntity.CompanyReference != null)
            {
                bEntity.RelatedCompanyIdentifier = sEntity.Company.Identifier;
            }
        }

        protected override void ContinueMapBusinesToStorage(IDivision bEntity, OS_Division sEntity)
        {
            // First throws if no Company in the context has this identifier, so the related
            // company must already exist.
            Company company = _dataContext.Company.First(c => c.Identifier == bEntity.RelatedCompanyIdentifier);

            sEntity.Company = company;

        }

        protected override IDivision CreateBusinesEntity(OS_Division sEntity)
        {
            // Always a new, empty DivisionEntity; sEntity is not used.
            return new DivisionEntity();
        }

        protected override void InitStorageToBusinesAutoMapping()
        {
            // RelatedCompanyIdentifier is ignored here because ContinueMapStorageToBusines fills
            // it from the loaded Company.
            AutoMapperProfiles.Add("OS:DivisionToBusiness", profile => profile
                .CreateMap<OS_Division, IDivision>()
                .ForMember(b => b.Identifier, a => a.MapFrom(v => new Guid(v.Identifier)))
                .ForMember(b => b.DivisionTitle, a => a.MapFrom(v => v.DivisionTitle))
                .ForMember(b => b.Email, a => a.MapFrom(v => v.Email))
                .ForMember(b => b.Manager, a => a.MapFrom(v => v.Manager))
                .ForMember(b => b.PhoneNumber, a => a.MapFrom(v => v.PhoneNumber))
                .Ignore(b => b.RelatedCompanyIdentifier)
                );
            // Any member of the profile left unmapped makes this check throw at setup.
            AM.Mapper.Configuration.AssertConfigurationIsValid("OS:DivisionToBusiness");
        }

        protected override void InitBusinesToStorageAutoMapping()
        {
            // IgnoreAllNonExisting skips storage members not listed here, such as Company, which
            // ContinueMapBusinesToStorage sets instead.
            AutoMapperProfiles.Add("OS:DivisionToStorage", profile => profile
                .CreateMap<IDivision, OS_Division>()
                .ForMember(b => b.Identifier, a => a.MapFrom(v => v.Identifier))
                .ForMember(b => b.DivisionTitle, a => a.MapFrom(v => v.DivisionTitle))
                .ForMember(b => b.Email, a => a.MapFrom(v => v.Email))
                .ForMember(b => b.Manager, a => a.MapFrom(v => v.Manager))
                .ForMember(b => b.PhoneNumber, a => a.MapFrom(v => v.PhoneNumber))
                .IgnoreAllNonExisting());

            AM.Mapper.Configuration.AssertConfigurationIsValid("OS:DivisionToStorage");

        }

        #endregion
    }
}
