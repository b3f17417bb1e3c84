using System;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    /// <summary>
    /// Класс, предоставляющий возможность преобразования экземпляра класса 
    /// "сущности данных" бизнес-слоя в экземпляр "сущности данных" хранилища, и наоборот.
    /// </summary>
    internal abstract class AbstractCompanyCertificatesHistoryMapper : LinqToSqlMapper<ICompanyCertificatesHistoryRecord, CompanyCertificatesHistory, InfrastructureDataContext>
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="contextAccessor">Доступ к контексту данных LINQ to SQL.</param>
        public AbstractCompanyCertificatesHistoryMapper(Func<InfrastructureDataContext> contextAccessor)
            : base(contextAccessor) { }
        #endregion

        #region ISqlStorageMapper Members

        /// <summary>
        /// Преобразовать объект, хранящийся на бизнес слое, в объект промежуточного слоя.
        /// </summary>
        public override void MapBusinesToStorage(ICompanyCertificatesHistoryRecord bEntity, CompanyCertificatesHistory sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.IssueDate = bEntity.IssueDate;
            sEntity.NameFromCertificate = bEntity.NameFromCertificate;
            MapZipDocumentsContentToStore(bEntity, sEntity);
        }
        /// <summary>
        /// Each subclass decides where the archive bytes are written, the database row or a file.
        /// </summary>
        protected abstract void MapZipDocumentsContentToStore(ICompanyCertificatesHistoryRecord bEntity, CompanyCertificatesHistory sEntity);

        /// <summary>
        /// Преобразовать объект, хранящийся на промежуточного слое, в объект бизнес-слоя
        /// </summary>
        public override void MapStorageToBusines(CompanyCertificatesHistory sEntity, ICompanyCertificatesHistoryRecord bEntity)
        {
            // Throws if the stored identifier is not a valid Guid string.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.IssueDate = sEntity.IssueDate;
            // The archive content is not copied here; only the record built by the overload below
            // can load it.
            bEntity.NameFromCertificate = sEntity.NameFromCertificate;
        }

        protected abstract byte[] GetZipDocumentsContentFromStore(CompanyCertificatesHistory sEntity);

        #endregion

        public override ICompanyCertificatesHistoryRecord MapStorageToBusines(CompanyCertificatesHistory sEntity)
        {
            // The archive is not read during mapping: the delegate reads from the store only when
            // the record asks for its content, and it keeps a reference to the storage row until
            // then.
            var result = new CompanyCertificatesHistoryRecord(() => 
            {
                return GetZipDocumentsContentFromStore(sEntity);
            });
            MapStorageToBusines(sEntity, result);
            return result;
        }
    }
}
