/*
 * Converts between the IEmploymentContract business interface and the OS_EmploymentContract
 * storage row of OrgStructureDBEntities through EntityAutoMapper. Two named AutoMapper profiles
 * carry the identifier, the contract date and number, and two enum-valued fields, ContractType and
 * ProbationPeriod. Those two are stored as numeric codes and cast on the way in and out. Each
 * profile is validated immediately after it is registered, and new business objects are plain
 * EmploymentContractEntity instances.
 */
using System;
using AutoMapper;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork.EntityFramework.Mappers;
using OS_EmploymentContract = LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel.OS_EmploymentContract;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.Mappers
{
    /// <summary>Маппинг бизнес-сущности в сущность хранения и обратно</summary>    
    internal class EmploymentContractMapper : EntityAutoMapper<IEmploymentContract, OS_EmploymentContract, OrgStructureDBEntities>
    {
        /// <summary>Конструктор</summary>
        /// <param name="context">Контекст</param>
        public EmploymentContractMapper(OrgStructureDBEntities context)
            : base(context)
        {

        }

        /// <summary>Маппинг дополнительных полей из сущности хранения на бизнес-сущность</summary>
        /// <param name="sEntity">Cущность хранения</param>
        /// <param name="bEntity">Бизнес-сущность</param>        
        protected override void ContinueMapStorageToBusines(OS_EmploymentContract sEntity, IEmploymentContract bEntity)
        {

        }

        /// <summary>Маппинг дополнительных полей из бизнес-сущности на сущность хранения</summary>
        /// <param name="bEntity">Бизнес-сущность</param>
        /// <param name="sEntity">Cущность хранения</param>
        protected override void ContinueMapBusinesToStorage(IEmploymentContract bEntity, OS_EmploymentContract sEntity)
        {

        }

        /// <summary>Создать новый экземпляр бизнес-сущности</summary>
        /// <param name="sEntity">Исходная сущность хранилища</param>
        /// <returns>Бизнес-сущность</returns>        
        protected override IEmploymentContract CreateBusinesEntity(OS_EmploymentContract sEntity)
        {
            // The storage row is ignored here. The contract object is created empty and gets its
            // values only through the mapping.
            return new EmploymentContractEntity();
        }

        /// <summary>Создание автомаппингов из сущности хранения на бизнес-сущность</summary>
        protected override void InitStorageToBusinesAutoMapping()
        {
            // Both enum fields are plain casts from the stored number: a stored ContractType of 2
            // becomes (ContractType)2, and a code with no named member still casts without error.
            // Identifier passes through the Guid constructor, which throws on null or malformed
            // input.
            AutoMapperProfiles.Add("OS:EmploymentContractToBusiness", profile => profile
                .CreateMap<OS_EmploymentContract, IEmploymentContract>()
                .ForMember(b => b.Identifier, a => a.MapFrom(v => new Guid(v.Identifier)))
                .ForMember(b => b.ContractDate, a => a.MapFrom(v => v.ContractDate))
                .ForMember(b => b.ContractNumber, a => a.MapFrom(v => v.ContractNumber))
                .ForMember(b => b.ContractType, a => a.MapFrom(v => (ContractType)v.ContractType))
                .ForMember(b => b.ProbationPeriod, a => a.MapFrom(v => (ProbationPeriod)v.ProbationPeriod))
                );

            // Fails during setup rather than at first use if the profile registered under
            // OS:EmploymentContractToBusiness leaves destination members unmapped or has
            // conversions AutoMapper cannot resolve.
            Mapper.Configuration.AssertConfigurationIsValid("OS:EmploymentContractToBusiness");
        }

        /// <summary>
        /// Создание автомаппингов бизнес-сущности на сущность хранения
        /// </summary>
        protected override void InitBusinesToStorageAutoMapping()
        {
            // The enums go back as byte casts, so the round trip only holds for member values from
            // 0 to 255. For example, (ContractType)2 is written as 2, while a value of 300 would
            // wrap to 44 in an unchecked context.
            AutoMapperProfiles.Add("OS:EmploymentContractToStorage", profile => profile
                .CreateMap<IEmploymentContract, OS_EmploymentContract>()
                .ForMember(b => b.Identifier, a => a.MapFrom(v => v.Identifier))
                .ForMember(b => b.ContractDate, a => a.MapFrom(v => v.ContractDate))
                .ForMember(b => b.ContractNumber, a => a.MapFrom(v => v.ContractNumber))
                .ForMember(b => b.ContractType, a => a.MapFrom(v => (byte)v.ContractType))
                .ForMember(b => b.ProbationPeriod, a => a.MapFrom(v => (byte)v.ProbationPeriod))
                .IgnoreAllNonExisting());

            // Validates the storage-direction profile by the same name used in the Add above, so a
            // mismatch in this map surfaces during setup.
            Mapper.Configuration.AssertConfigurationIsValid("OS:EmploymentContractToStorage");
        }
    }
}
