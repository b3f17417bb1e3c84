/*
 * Converts job positions between the OS_Post storage row and the IPost business object in both
 * directions. Each direction has a named AutoMapper profile, checked as soon as it is added, for
 * the plain fields. The company link is handled by hand: reading loads the company reference and
 * copies its identifier, and writing looks the company up in the data context and attaches it to
 * the row.
 */
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using System;
using System.Linq;
using AM = AutoMapper;
using LANBEREL.Repository.DAL;
using LANBEREL.UnitOfWork.EntityFramework.Mappers;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.Mappers
{
    /// <summary>
    /// Maps job positions between OS_Post and IPost, with the same company handling as divisions.
    /// </summary>
    class PostMapper : EntityAutoMapper<IPost, OS_Post, OrgStructureDBEntities>
    {
        #region Constructors
        public PostMapper(OrgStructureDBEntities context)
            : base(context)
        {
        }

        #endregion

        #region Worker methods implementations

        protected override void ContinueMapStorageToBusines(OS_Post sEntity, IPost bEntity)
        {
            // Load runs before the null check so Company is populated when the identifier is
            // copied.
            sEntity.CompanyReference.Load();
            // Company stays null when the post has no company, and RelatedCompanyIdentifier is
            // then left unset.
            if (sEntity.Company != null)
            {
                bEntity.RelatedCompanyIdentifier = sEntity.Company.Identifier;
            }
        }

        protected override void ContinueMapBusinesToStorage(IPost bEntity, OS_Post sEntity)
        {
            // First throws if the related company identifier matches no company row.
            Company company = _dataContext.Company.First(c => c.Identifier == bEntity.RelatedCompanyIdentifier);

            sEntity.Company = company;
        }

        protected override IPost CreateBusinesEntity(OS_Post sEntity)
        {
            return new PostEntity();
        }

        protected override void InitStorageToBusinesAutoMapping()
        {
            // The stored Identifier goes through new Guid, so a malformed value throws while
            // mapping. RelatedCompanyIdentifier is ignored because ContinueMapStorageToBusines
            // fills it.
            AutoMapperProfiles.Add("OS:PostToBusiness", profile => profile
                .CreateMap<OS_Post, IPost>()
                .ForMember(b => b.Identifier, a => a.MapFrom(v => new Guid(v.Identifier)))
                .ForMember(b => b.PostTitle, a => a.MapFrom(v => v.PostTitle))
                .Ignore(b => b.RelatedCompanyIdentifier));

            // A named profile is validated right after it is added, so an unmapped member fails at
            // initialization.
            AM.Mapper.Configuration.AssertConfigurationIsValid("OS:PostToBusiness");
        }

        protected override void InitBusinesToStorageAutoMapping()
        {
            // Company is not mapped here; ContinueMapBusinesToStorage sets it from the data
            // context.
            AutoMapperProfiles.Add("OS:PostToStorage", profile => profile
                .CreateMap<IPost, OS_Post>()
                .ForMember(b => b.Identifier, a => a.MapFrom(v => v.Identifier))
                .ForMember(b => b.PostTitle, a => a.MapFrom(v => v.PostTitle))
                .IgnoreAllNonExisting());

            AM.Mapper.Configuration.AssertConfigurationIsValid("OS:PostToStorage");

        }

        #endregion
    }
}
