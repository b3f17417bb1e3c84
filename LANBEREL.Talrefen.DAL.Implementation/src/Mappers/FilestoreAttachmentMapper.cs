/*
 * Keeps attachment content in files whose path is built from the owning document's company
 * identifier, the attachment identifier and the document's creation date, so the attachment's
 * Document and its Connection must be set before mapping.
 */
using System;
using System.IO;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.Talrefen.DAL.Implementation.Utility;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Talrefen.DAL.Implementation.Mappers
{
	internal class FilestoreAttachmentMapper : AbstractAttachmentMapper
	{
		protected IFilePathBuilder _pathBuilder;

		public FilestoreAttachmentMapper(IFilePathBuilder pathBuilder, Func<TalrefenDataContext> contextAccessor) : base(contextAccessor)
		{
			_pathBuilder = pathBuilder;
		}

		protected override byte[] GetContentFromStore(Attachment sEntity)
		{
			var date = sEntity.Document.CreationDate;
			var companyIdent = sEntity.Document.Connection.Company.Identifier;

			// File.OpenRead throws FileNotFoundException if the attachment's file is absent.
			using (var stream = File.OpenRead(_pathBuilder.GetPathForAttachment(companyIdent, sEntity.Identifier, date)))
			{
				return stream.ReadAllBytes();
			}
		}

		protected override void MapAttachmentContentToStorage(IAttachment bEntity, Attachment sEntity)
		{
			var date = sEntity.Document.CreationDate;
			var companyIdent = sEntity.Document.Connection.Company.Identifier;

			// File.Create overwrites any file already at the path, and the content is rewound so
			// all of it is copied.
			using (var stream = File.Create(_pathBuilder.GetPathForAttachment(companyIdent, sEntity.Identifier, date)))
			{
				bEntity.Content.Position = 0;
				bEntity.Content.StreamCopyTo(stream);
			}
		}
	}
}
