using System;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    /// <summary>
    /// Класс, предоставляющий возможность преобразования экземпляра класса 
    /// "сущности данных" бизнес-слоя в экземпляр "сущности данных" хранилища, и наоборот.
    /// Использует базу данных как основное хранилище.
    /// </summary>
    internal class DbCompanyCertificatesHistoryMapper : AbstractCompanyCertificatesHistoryMapper
    {
        public DbCompanyCertificatesHistoryMapper(Func<InfrastructureDataContext> contextAccessor)
            : base(contextAccessor)
        { }

        protected override byte[] GetZipDocumentsContentFromStore(CompanyCertificatesHistory sEntity)
        {
            // A null column yields an empty array, so callers never get null from this store.
            return sEntity.DocumentsZipContent ?? new byte[0];
        }

        protected override void MapZipDocumentsContentToStore(ICompanyCertificatesHistoryRecord bEntity, CompanyCertificatesHistory sEntity)
        {
            // Null is written as it stands, which clears the stored archive.
            sEntity.DocumentsZipContent = bEntity.DocumentsZipContent;
        }
    }
}
