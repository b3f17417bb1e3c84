/*
 * Stores each signature's content as a file on disk and reads it back, using paths from the
 * injected IFilePathBuilder. Both directions rebuild the same path from the company identifier,
 * the signature identifier and the document creation date, so changing any of these after a save
 * makes the read look at a different file. The company identifier comes from the signature's own
 * store when there is one, and otherwise from its document's transaction.
 */
using System.IO;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Pribevio.DAL.Implementation.Utility;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    /// <summary>
    /// Signature mapper that keeps signature content in a file per signature instead of a database
    /// blob; the path comes from the company, signature identifier and document creation date.
    /// </summary>
    internal class FilestoreSignatureMapper : AbstractSignatureMapper
    {
        /// <summary>
        /// Builds the file paths; reads and writes must use the same builder so that they resolve
        /// to the same file.
        /// </summary>
        private IFilePathBuilder _pathBuilder;

        public FilestoreSignatureMapper(IFilePathBuilder pathBuilder, PribevioDataContext context)
            : base(context)
        {
            _pathBuilder = pathBuilder;
        }

        protected override void MapSignContentToStorage(ISignature bEntity, Signature sEntity)
        {
            var cmpIdent = GetCompanyIdentifier(sEntity);

            // Each signature has its own file, named by the signature's identifier.
            using (var fs = File.Create(_pathBuilder.GetPathForSignature(cmpIdent, sEntity.Identifier, sEntity.Document.CreationDate)))
            {
                // File.Create overwrites any existing file, and the content is copied from its
                // start on every save, with no changed flag consulted.
                bEntity.Content.Position = 0;
                bEntity.Content.StreamCopyTo(fs);
            }
        }

        protected override void MapSignContentFromStore(Signature sEntity, ISignature bEntity)
        {
            var cmpIdent = GetCompanyIdentifier(sEntity);

            var filePath = _pathBuilder.GetPathForSignature(cmpIdent, sEntity.Identifier, sEntity.Document.CreationDate);
            // A missing file leaves Content as it was and raises no error.
            if (File.Exists(filePath))
            {
                using (var fs = File.OpenRead(filePath))
                {
                    bEntity.Content.Position = 0;
                    fs.Position = 0;
                    fs.StreamCopyTo(bEntity.Content);
                    // Rewound after copying so callers read from the first byte.
                    bEntity.Content.Position = 0;
                }
            }
        }

        private string GetCompanyIdentifier(Signature sEntity)
        {
            // Stays empty when there is neither a store nor a transaction, and that value is
            // passed to the path builder as is.
            var cmpIdent = string.Empty;
            if (sEntity.Store.IsNotNull())
                cmpIdent = sEntity.Store.Connection.Company.Identifier;
            else if (sEntity.Document.With(d => d.Transaction).IsNotNull())
                cmpIdent = sEntity.Document.Transaction.DocumentExchange.Connection.Company.Identifier;
            return cmpIdent;
        }
    }
}
