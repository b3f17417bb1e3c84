/*
 * Converts between the IBirthplace business interface and the OS_Birthplace storage row of
 * OrgStructureDBEntities by plugging into EntityAutoMapper. Two named AutoMapper profiles each
 * copy the identifier and the four address fields City, Country, District and Region, one profile
 * for each direction. Each profile is validated right after it is added. Business instances come
 * from CreateBusinesEntity as new BirthplaceEntity objects, and the two Continue hooks add nothing
 * beyond the profiles.
 */
using AutoMapper;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.Repository.DAL;
using LANBEREL.UnitOfWork.EntityFramework.Mappers;
using OS_Birthplace = LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel.OS_Birthplace;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.Mappers
{
    /// <summary>Маппинг бизнес-сущности в сущность хранения и обратно</summary>    
    internal class BirthplaceMapper : EntityAutoMapper<IBirthplace, OS_Birthplace, OrgStructureDBEntities>
    {
        /// <summary>Конструктор</summary>
        /// <param name="context">Контекст</param>
        public BirthplaceMapper(OrgStructureDBEntities context)
            : base(context)
        {

        }

        /// <summary>Маппинг дополнительных полей из сущности хранения на бизнес-сущность</summary>
        /// <param name="sEntity">Cущность хранения</param>
        /// <param name="bEntity">Бизнес-сущность</param>        
        protected override void ContinueMapStorageToBusines(OS_Birthplace sEntity, IBirthplace bEntity)
        {
            
        }

        /// <summary>Маппинг дополнительных полей из бизнес-сущности на сущность хранения</summary>
        /// <param name="bEntity">Бизнес-сущность</param>
        /// <param name="sEntity">Cущность хранения</param>
        protected override void ContinueMapBusinesToStorage(IBirthplace bEntity, OS_Birthplace sEntity)
        {
            
        }

        /// <summary>Создать новый экземпляр бизнес-сущности</summary>
        /// <param name="sEntity">Исходная сущность хранилища</param>
        /// <returns>Бизнес-сущность</returns>        
        protected override IBirthplace CreateBusinesEntity(OS_Birthplace sEntity)
        {
            // The storage row passed in is not read here. The returned BirthplaceEntity starts
            // empty, so all of its values have to come from the mapping.
            return new BirthplaceEntity();
        }

        /// <summary>Создание автомаппингов из сущности хранения на бизнес-сущность</summary>
        protected override void InitStorageToBusinesAutoMapping()
        {
            // The storage Identifier goes through the Guid constructor, so it must hold a form
            // that constructor accepts. A null or malformed value throws during mapping rather
            // than producing an empty Guid. The address fields are copied as they stand.
            AutoMapperProfiles.Add("OS:BirthplaceToBusiness", profile => profile
                .CreateMap<OS_Birthplace, IBirthplace>()
                .ForMember(b => b.Identifier, a => a.MapFrom(v => new System.Guid(v.Identifier)))
                .ForMember(b => b.City, a => a.MapFrom(v => v.City))
                .ForMember(b => b.Country, a => a.MapFrom(v => v.Country))
                .ForMember(b => b.District, a => a.MapFrom(v => v.District))
                .ForMember(b => b.Region, a => a.MapFrom(v => v.Region))
                );

            // Validating by profile name right after the Add makes a bad map fail here, during
            // setup, instead of at the first conversion. The name must match the key given to Add.
            Mapper.Configuration.AssertConfigurationIsValid("OS:BirthplaceToBusiness");
        }

        /// <summary>
        /// Создание автомаппингов бизнес-сущности на сущность хранения
        /// </summary>
        protected override void InitBusinesToStorageAutoMapping()
        {
            // In this direction the Guid is handed over without an explicit conversion.
            // IgnoreAllNonExisting is appended here, which the storage-to-business map does not
            // use.
            AutoMapperProfiles.Add("OS:BirthplaceToStorage", profile => profile
                .CreateMap<IBirthplace, OS_Birthplace>()
                .ForMember(b => b.Identifier, a => a.MapFrom(v => v.Identifier))
                .ForMember(b => b.City, a => a.MapFrom(v => v.City))
                .ForMember(b => b.Country, a => a.MapFrom(v => v.Country))
                .ForMember(b => b.District, a => a.MapFrom(v => v.District))
                .ForMember(b => b.Region, a => a.MapFrom(v => v.Region))
                .IgnoreAllNonExisting());

            // Checks only the profile just added under OS:BirthplaceToStorage, by the same key
            // used in the Add above.
            Mapper.Configuration.AssertConfigurationIsValid("OS:BirthplaceToStorage");
        }
    }
}
