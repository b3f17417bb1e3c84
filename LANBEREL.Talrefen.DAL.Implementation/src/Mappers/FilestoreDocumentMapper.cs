/*
 * Keeps document content in files at a path built from the company identifier, the document
 * identifier and its creation date; a file is written only when the content changed, and a missing
 * file reads back as an empty array.
 */
using System;
using System.IO;

using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.Talrefen.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Talrefen.DAL.Implementation.Mappers
{
    internal class FilestoreDocumentMapper : AbstractDocumentMapper
    {
        protected IFilePathBuilder _pathBuilder;

        public FilestoreDocumentMapper(IFilePathBuilder pathBuilder, IRepositoryMapper<IAttachment, Attachment> attachMapper, Func<TalrefenDataContext> context)
            :base(attachMapper, context)
        {
            _pathBuilder = pathBuilder;
        }

        protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
        {
            if (bEntity.IsContentChanged)
            {
                // The path uses Connection, Identifier and CreationDate, which the base mapping
                // sets before calling this hook, and File.Create replaces any existing file.
                using (var stream = File.Create(_pathBuilder.GetPathForDocument(sEntity.Connection.Company.Identifier,sEntity.Identifier, sEntity.CreationDate)))
                {
                    bEntity.Content.Position = 0;
                    bEntity.Content.StreamCopyTo(stream);
                }
            }
        }

        protected override byte[] GetContentFromStore(Document sEntity)
        {
			string path = _pathBuilder.GetPathForDocument(sEntity.Connection.Company.Identifier, sEntity.Identifier, sEntity.CreationDate);
			// A document with no file yet yields empty content instead of an exception.
			if (!File.Exists(path))
			{
				return new byte[0];
			}

            using (var stream = File.OpenRead(path))
            {
                return stream.ReadAllBytes();
            }
        }
    }
}
