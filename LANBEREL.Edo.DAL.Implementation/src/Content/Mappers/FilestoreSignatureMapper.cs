/*
 * Keeps signature content in files on disk instead of the database row. The path builder forms the
 * file path from three values: the company Identifier reached through the signature's Document and
 * Connection, the signature name, and the document's CreationDate. Those navigation properties
 * must therefore be loaded and non-null, or the methods throw. Writing uses the business Name and
 * reading uses the stored Name; the base mapper copies one into the other before writing, so both
 * resolve to the same file.
 */
using System.IO;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Edo.DAL.Implementation.Utility;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    internal class FilestoreSignatureMapper : AbstractSignatureMapper
    {
        private IFilePathBuilder _pathBuilder;

        public FilestoreSignatureMapper(EdoDataContext context, IFilePathBuilder pathBuilder)
            : base(context)
        {
            _pathBuilder = pathBuilder;
        }

        protected override void MapSignContentToStorage(ISignature bEntity, Signature sEntity)
        {
            var inn = sEntity.Document.Connection.Company.Identifier;
            // File.Create overwrites any existing file at that path.
            using(var fileStream = System.IO.File.Create(_pathBuilder.GetPathForSignature(inn, bEntity.Name,
                sEntity.Document.CreationDate)))
            {
                bEntity.Content.Position = 0;
                bEntity.Content.StreamCopyTo(fileStream);
            }
        }

        protected override void MapSignContentFromStore(Signature sEntity, ISignature bEntity)
        {
            var inn = sEntity.Document.Connection.Company.Identifier;
            var path = _pathBuilder.GetPathForSignature(inn, sEntity.Name, sEntity.Document.CreationDate);
            
            // Cleared before the existence check, so a missing file leaves the entity with empty
            // content rather than stale bytes.
            bEntity.Content.SetLength(0);
            
            if(System.IO.File.Exists(path))
            {
                using(var fileStream = System.IO.File.OpenRead(path))
                {
                    fileStream.Position = 0;
                    fileStream.StreamCopyTo(bEntity.Content);
                    bEntity.Content.Position = 0;
                }
            }
        }

        protected override byte[] GetSignContentFromStore(Signature sEntity)
        {
            var inn = sEntity.Document.Connection.Company.Identifier;
            var path = _pathBuilder.GetPathForSignature(inn, sEntity.Name, sEntity.Document.CreationDate);

            if(!System.IO.File.Exists(path))
            {
                // A missing file gives an empty array, not an exception.
                return new byte[0];
            }

            using(var fileStream = System.IO.File.OpenRead(path))
            {
                return fileStream.ReadAllBytes();
            }
        }
    }
}
