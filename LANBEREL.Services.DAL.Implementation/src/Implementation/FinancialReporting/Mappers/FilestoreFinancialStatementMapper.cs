/*
 * Stores financial statement content as files whose path comes from the statement identifier and
 * creation date, copying streams in both directions.
 */
using System.IO;
using LANBEREL.Services.DAL.Implementation.Utility;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using DbEntity = LANBEREL.Services.DAL.Implementation.Content.DataContext.Contractors_FinancialStatement;
using DataContext = LANBEREL.Services.DAL.Implementation.Content.DataContext.ContractorsCheckDataContext;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.DAL.Implementation.FinancialReporting.Mappers
{
    internal class FilestoreFinancialStatementMapper : AbstractFinancialStatementMapper
    {
        /// <summary>
        /// Builds the same path on save and on load, so identifier and creation date must not
        /// change between them.
        /// </summary>
        private IFilePathBuilder _pathBuilder;

        public FilestoreFinancialStatementMapper(IFilePathBuilder pathBuilder, DataContext context)
            : base(context)
        {
            _pathBuilder = pathBuilder;
        }

        protected override void MapContentToStorage(IFinancialStatement bEntity, DbEntity sEntity)
        {
            // Only changed content is written; File.Create replaces any earlier file at the path.
            if (bEntity.IsContentChanged)
            {
                using (FileStream outFile = File.Create(_pathBuilder.GetPathForFinancialStatement
                                                            (bEntity.Identifier.ToString(), bEntity.CreationDate)))
                {
                    // Rewinding makes the whole content get copied even if the stream was read
                    // before; the stream must support seeking.
                    bEntity.Content.Position = 0;
                    bEntity.Content.StreamCopyTo(outFile);
                }
            }
        }

        protected override void GetContentFromStore(Stream contentStream, DbEntity sEntity)
        {
            // OpenRead throws when no file exists at the built path.
            using (var document = File.OpenRead(_pathBuilder.GetPathForFinancialStatement
                                                (sEntity.Identifier.ToString(), sEntity.CreationDate)))
            {
                contentStream.WriteData(document);
            }
        }
    }
}
