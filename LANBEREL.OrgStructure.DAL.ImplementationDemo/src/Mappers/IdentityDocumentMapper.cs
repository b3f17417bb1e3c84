/*
 * Builds the two-way AutoMapper mapping between stored identity-document rows of the
 * OrgStructureDBEntities context and IIdentityDocument business objects. Each direction is
 * registered as its own named profile and is checked right after it is added. Reading copies the
 * same eight fields, turning the stored identifier into a Guid. Saving copies those fields back.
 * The two continuation hooks are left empty, so the profiles do all the field copying.
 */
using AutoMapper;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.Repository.DAL;
using LANBEREL.UnitOfWork.EntityFramework;
using LANBEREL.UnitOfWork.EntityFramework.Mappers;
using System;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.Mappers
{
    using TBusinesEntity = IIdentityDocument;
    using TStorageEntity = OS_IdentityDocument;

    //класс AutoMapper'a, содержащий функции сопоставления полей хранимых параметров и экземпляра бизнес-класса
    internal class IdentityDocumentMapper: EntityAutoMapper<TBusinesEntity, TStorageEntity, OrgStructureDBEntities>
    {
        //конструктор
        public IdentityDocumentMapper(OrgStructureDBEntities context):
            base(context)
        {}

        //продолжение преобразования сохраненной сущности в бизнес-сущность (расширение функции AutoMapper)
        protected override void ContinueMapStorageToBusines(TStorageEntity sEntity, TBusinesEntity bEntity)
        {}

        //продолжение преобразования бизнес-сущности в сохраненную сущность (расширение функции AutoMapper)
        protected override void ContinueMapBusinesToStorage(TBusinesEntity bEntity, TStorageEntity sEntity)
        {}

        //создание экземпляра бизнес-сущности
        protected override TBusinesEntity CreateBusinesEntity(TStorageEntity sEntity)
        {
            // The storage entity is not read here: a fresh IdentityDocumentEntity is returned
            // without its stored values, and the field values come from the mapping.
            return new IdentityDocumentEntity();
        }

        //функция инициализации сопоставления полей при запросах
        protected override void InitStorageToBusinesAutoMapping()
        {
            // The profile key must match the string given to the check below. The identifier is
            // rebuilt with the Guid constructor, so a stored value that cannot form a Guid throws
            // while mapping.
            AutoMapperProfiles.Add("OS:IdentityDocumentToBusiness", profile => profile
                .CreateMap<TStorageEntity, TBusinesEntity>()
                    .ForMember(b => b.Identifier, a => a.MapFrom(v => new Guid(v.Identifier)))

                    .ForMember(b => b.DocumentType, a => a.MapFrom(v => v.DocumentType))
                    .ForMember(b => b.GivenOutCode, a => a.MapFrom(v => v.GivenOutCode))
                    .ForMember(b => b.GivenOutDepartmentName, a => a.MapFrom(v => v.GivenOutDepartmentName))
                    .ForMember(b => b.ReceiptDate, a => a.MapFrom(v => v.ReceiptDate))
                    .ForMember(b => b.SerialNumber, a => a.MapFrom(v => v.SerialNumber))
                    .ForMember(b => b.SeriesPart1, a => a.MapFrom(v => v.SeriesPart1))
                    .ForMember(b => b.SeriesPart2, a => a.MapFrom(v => v.SeriesPart2)));
            // Validating this profile right after it is added makes any business member the
            // profile leaves unmapped fail when the mapping is set up, not on the first query.
            Mapper.Configuration.AssertConfigurationIsValid("OS:IdentityDocumentToBusiness");
        }

        //функция инициализации сопоставления полей при сохранении
        protected override void InitBusinesToStorageAutoMapping()
        {
            // Unlike the read profile, this one passes the Guid identifier through without an
            // explicit conversion. It also ends with IgnoreAllNonExisting, which the read profile
            // does not have.
            AutoMapperProfiles.Add("OS:IdentityDocumentToStorage", profile => profile
                .CreateMap<TBusinesEntity, TStorageEntity>()
                    .ForMember(b => b.Identifier, a => a.MapFrom(v => v.Identifier))

                    .ForMember(b => b.DocumentType, a => a.MapFrom(v => v.DocumentType))
                    .ForMember(b => b.GivenOutCode, a => a.MapFrom(v => v.GivenOutCode))
                    .ForMember(b => b.GivenOutDepartmentName, a => a.MapFrom(v => v.GivenOutDepartmentName))
                    .ForMember(b => b.ReceiptDate, a => a.MapFrom(v => v.ReceiptDate))
                    .ForMember(b => b.SerialNumber, a => a.MapFrom(v => v.SerialNumber))
                    .ForMember(b => b.SeriesPart1, a => a.MapFrom(v => v.SeriesPart1))
                    .ForMember(b => b.SeriesPart2, a => a.MapFrom(v => v.SeriesPart2))

                    .IgnoreAllNonExisting());
            // The key must equal the one registered above. The check runs once this profile
            // exists.
            Mapper.Configuration.AssertConfigurationIsValid("OS:IdentityDocumentToStorage");
        }
    }
}
