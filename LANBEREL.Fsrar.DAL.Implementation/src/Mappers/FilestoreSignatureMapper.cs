/*
 * Keeps signature content as a file. Its path is built from the company identifier, the signature
 * identifier and the document creation date, the same inputs the data context uses when it deletes
 * that file.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Implementation.DataContext;
using LANBEREL.Utility.Extensions;
using System.IO;
using LANBEREL.Fsrar.DAL.Implementation.Utility;

namespace LANBEREL.Fsrar.DAL.Implementation.Mappers
{
    internal class FilestoreSignatureMapper : AbstractSignatureMapper
    {
        protected IFilePathBuilder _pathBuilder;
        
        public FilestoreSignatureMapper(IFilePathBuilder pathBuilder, FsrarDataContext context)
            :base(context) 
        {
            _pathBuilder = pathBuilder;
            
        }

        protected override void MapSignContentToStorage(ISignature bEntity, Signature sEntity)
        {
            // The signature's Document, its Connection and that Connection's Company must be
            // attached. File.Create overwrites any existing file at the path.
            using (var f = File.Create(_pathBuilder.GetPathForSignature(sEntity.Document.Connection.Company.Identifier, sEntity.Identifier, sEntity.Document.CreationDate)))
            {
                bEntity.Content.Position = 0;
                bEntity.Content.StreamCopyTo(f);
            }
        }

        protected override byte[] GetContentFromStore(Signature sEntity)
        {
            var fileName = _pathBuilder.GetPathForSignature(sEntity.Document.Connection.Company.Identifier, sEntity.Identifier, sEntity.Document.CreationDate);
            // A missing file reads as empty content, matching the database mapper's result for a
            // missing Store row.
            if (!File.Exists(fileName))
                return new byte[0];

            using (Stream s = File.OpenRead(fileName))
            {
                return s.ReadAllBytes();
            }
        }
    }
}
