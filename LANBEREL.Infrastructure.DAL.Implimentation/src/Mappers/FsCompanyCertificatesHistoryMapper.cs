/*
 * Keeps a certificate history record's zipped documents as a file on disk rather than in the row,
 * while the base mapper copies the other fields. The file path is built from the owning company's
 * identifier and the record's own identifier, so sEntity.Company must be set before either method
 * runs.
 */
using System;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;
using System.IO;
using LANBEREL.Infrastructure.DAL.Implimentation.Utility;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    /// <summary>
    /// Класс, предоставляющий возможность преобразования экземпляра класса 
    /// "сущности данных" бизнес-слоя в экземпляр "сущности данных" хранилища, и наоборот.
    /// Использует файловую систему как основное хранилище.
    /// </summary>
    internal class FsCompanyCertificatesHistoryMapper : AbstractCompanyCertificatesHistoryMapper
    {
        private readonly IFilePathBuilder _filePathBuilder;

        public FsCompanyCertificatesHistoryMapper(Func<InfrastructureDataContext> contextAccessor, IFilePathBuilder filePathBuilder)
            : base(contextAccessor)
        {
            _filePathBuilder = filePathBuilder;
        }

        protected override byte[] GetZipDocumentsContentFromStore(CompanyCertificatesHistory sEntity)
        {
            var destinationPath = _filePathBuilder.GetPathForCertificateDocument(sEntity.Company.Identifier, sEntity.Identifier);
            // A missing file is read as an empty array rather than raising an error, matching the
            // database mapper's result for a null column.
            if (!File.Exists(destinationPath))
                return new byte[0];
            else
                return File.ReadAllBytes(destinationPath);
        }

        protected override void MapZipDocumentsContentToStore(ICompanyCertificatesHistoryRecord bEntity, CompanyCertificatesHistory sEntity)
        {
            // Null content writes nothing, so any file already at the path is kept; otherwise
            // WriteAllBytes replaces it.
            if (bEntity.DocumentsZipContent != null)
            {
                // The base mapper sets sEntity.Identifier before calling this method, so the path
                // uses the record's current identifier.
                var destinationPath = _filePathBuilder.GetPathForCertificateDocument(sEntity.Company.Identifier, sEntity.Identifier);
                File.WriteAllBytes(destinationPath, bEntity.DocumentsZipContent);
            }
        }
    }
}
