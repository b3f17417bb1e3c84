/*
 * Stores ordered statement content as files whose path is built from the statement identifier and
 * creation date. Content is written on save and read back whole on load.
 */
using System.IO;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Services.DAL.Implementation.Utility;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;
using DbEntity = LANBEREL.Services.DAL.Implementation.Content.DataContext.Egrul_OrderedStatement;
using DataContext = LANBEREL.Services.DAL.Implementation.Content.DataContext.ContractorsCheckDataContext;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.DAL.Implementation.EGRUL.Mappers
{
    internal class FilestoreOrderedStatementMapper : AbstractOrderedStatementMapper
    {
        /// <summary>
        /// Builds the same path for writes and reads, so identifier and creation date must match
        /// between them.
        /// </summary>
        private IFilePathBuilder _pathBuilder;

        public FilestoreOrderedStatementMapper(IFilePathBuilder pathBuilder, IInnFactory innFactory, IOgrnFactory ogrnFactory, DataContext context)
            : base(innFactory, ogrnFactory, context)
        {
            _pathBuilder = pathBuilder;
        }

        protected override void MapContentToStorage(IOrderedStatement bEntity, DbEntity sEntity)
        {
            // Unchanged content is not rewritten; File.Create overwrites any existing file at the
            // path.
            if (bEntity.IsContentChanged)
            {
                using (FileStream outFile = File.Create(_pathBuilder.GetPathForEgrulDocument
                                                            (bEntity.Identifier.ToString(), bEntity.CreationDate)))
                {
                    outFile.WriteData(bEntity.Content);
                }
            }
        }

        protected override byte[] GetContentFromStore(DbEntity sEntity)
        {
            // If no file exists at the path built from the row's identifier and creation date,
            // OpenRead throws.
            using (FileStream inFs = File.OpenRead(_pathBuilder.GetPathForEgrulDocument
                                                (sEntity.Identifier.ToString(), sEntity.CreationDate)))
            {
                // The whole file is returned as one byte array.
                return inFs.ReadAllBytes();
            }
        }
    }
}
