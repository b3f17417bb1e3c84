using System.IO;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    /// <summary>
    /// Keeps the transport package of a transfer as a file keyed by company and transfer
    /// identifier.
    /// </summary>
    internal class FilestoreTransferMapper : AbstractTransferMapper
    {
        private readonly IFilePathBuilder _pathBuilder;

        public FilestoreTransferMapper(IRepositoryMapper<IConnection, Connection> connectionMapper, TaxDataContext context, IFilePathBuilder pathBuilder)
            : base(connectionMapper, context)
        {
            _pathBuilder = pathBuilder;
        }

        /// <summary>
        /// The connection must be mapped first: its company names the folder of the file.
        /// </summary>
        protected override void MapContentToStorage(ITransfer bEntity, Transfer sEntity)
        {
            using (var fs = File.Create(_pathBuilder.GetPathForTransfer(sEntity.Connection.Company.Identifier, sEntity.Identifier)))
            {
                bEntity.Content.StreamCopyTo(fs);
            }
        }

        /// <summary>
        /// A missing file gives an empty package.
        /// </summary>
        protected override void MapContentFromStore(Transfer sEntity, Stream targetStream)
        {
            var path = _pathBuilder.GetPathForTransfer(sEntity.Connection.Company.Identifier, sEntity.Identifier);
            if (!File.Exists(path))
            {
                return;
            }
            using (var fs = File.OpenRead(path))
            {
                fs.StreamCopyTo(targetStream);
            }
        }
    }
}
