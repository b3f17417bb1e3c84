using System;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    /// <summary>
    /// Класс, предоставляющий возможность преобразования экземпляра класса 
    /// "сущности данных" бизнес-слоя в экземпляр "сущности данных" хранилища, и наоборот.
    /// </summary>
    internal class CompanyGroupMapper : LinqToSqlMapper<ICompanyGroup, CompaniesGroup, InfrastructureDataContext>
    {
        #region Конструкторы
        /// <summary>
        /// Takes a context instance rather than an accessor; the companies repository passes one
        /// obtained at mapper build time.
        /// </summary>
        public CompanyGroupMapper(InfrastructureDataContext context)
            : base(context)
        {
        }
        #endregion

        #region ISqlStorageMapper Members

        /// <summary>
        /// Преобразовать объект, хранящийся на бизнес слое, в объект промежуточного слоя.
        /// </summary>
        public override void MapBusinesToStorage(ICompanyGroup bEntity, CompaniesGroup sEntity)
        {
            sEntity.GroupName = bEntity.GroupName;            
            sEntity.Identifier = bEntity.Identifier.ToString();
        }

        /// <summary>
        /// Преобразовать объект, хранящийся на промежуточного слое, в объект бизнес-слоя
        /// </summary>
        public override void MapStorageToBusines(CompaniesGroup sEntity, ICompanyGroup bEntity)
        {
            bEntity.GroupName = sEntity.GroupName;
            bEntity.Identifier = new Guid(sEntity.Identifier);            
        }

        /// <summary>
        /// Builds the entity from the group name and sets the identifier directly instead of
        /// calling the two-argument overload.
        /// </summary>
        public override ICompanyGroup MapStorageToBusines(CompaniesGroup sEntity)
        {
            var result = new CompanyGroupEntity(sEntity.GroupName);
            // Throws if the stored identifier is not a valid Guid string.
            result.Identifier = new Guid(sEntity.Identifier); 
            return result; 
        }
        #endregion
    }
}
