/*
 * Keeps signature bytes in files, with each path built from the owning company's identifier, a
 * signature key and the document's signature date, or its creation date when that is unset. The
 * path walks Document, Route, Connection and Company, so all of these must be loaded and non-null.
 * Saving overwrites the file only when the content has changed. Loading replaces the entity's
 * content with the file. The byte reader tries the Name key first and then the Identifier key.
 */
using System.IO;
using System.Security.Principal;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Mappers;
using LANBEREL.Tax.DAL.Implementation.Utility;
using LANBEREL.Utility.Extensions.StreamExtensions;
namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
	using Entity = ISignature;
	using Model = Content.DataContext.Signature;

	internal class FilestoreSignatureMapper : AbstractSignatureMapper
	{
		private IFilePathBuilder _pathBuilder;

		public FilestoreSignatureMapper(TaxDataContext context, IFilePathBuilder pathBuilder)
			: base(context)
		{
			_pathBuilder = pathBuilder;
		}

		protected override void MapSignContentToStorage(Entity bEntity, Model sEntity)
		{
			// Unchanged content skips disk I/O, so the existing file is kept.
			if (bEntity.IsContentChanged)
			{
				var companyIdentifier = sEntity.Document.Route.Connection.Company.Identifier;
				// File.Create truncates any existing file at that path, so a new save replaces the
				// old signature.
				using (var signFile = File.Create(_pathBuilder.GetPathForSignature(companyIdentifier, bEntity.Name, sEntity.Document.SignatureDate ?? sEntity.Document.CreationDate)))
				{
					bEntity.Content.Position = 0;
					bEntity.Content.StreamCopyTo(signFile);
				}
			}
		}

		protected override void MapSignContentFromStore(Model sEntity, Entity bEntity)
		{
			var companyIdentifier = sEntity.Document.Route.Connection.Company.Identifier;
			// Unlike GetSignContentFromStore, there is no Identifier-key fallback, and
			// File.OpenRead throws when the Name-keyed file is missing.
			using (var signFile = File.OpenRead(_pathBuilder.GetPathForSignature(companyIdentifier, sEntity.Name, sEntity.Document.SignatureDate ?? sEntity.Document.CreationDate)))
			{
				bEntity.Content.Position = 0;
				// Clearing the length first keeps leftover bytes from a longer earlier content
				// from staying at the end.
				bEntity.Content.SetLength(0);
				signFile.Position = 0;
				signFile.StreamCopyTo(bEntity.Content);
				bEntity.Content.Position = 0;
			}
		}

		protected override byte[] GetSignContentFromStore(Model sEntity)
		{
			var companyIdentifier = sEntity.Document.Route.Connection.Company.Identifier;
			var filePath = _pathBuilder.GetPathForSignature(companyIdentifier, sEntity.Name, sEntity.Document.SignatureDate ?? sEntity.Document.CreationDate);
			if (File.Exists(filePath))
			{
				using (var signFile = File.OpenRead(filePath))
				{
					return signFile.ReadAllBytes();
				}
			}

			// Для старых подписей
			filePath = _pathBuilder.GetPathForSignature(companyIdentifier, sEntity.Identifier, sEntity.Document.SignatureDate ?? sEntity.Document.CreationDate);
			if (!File.Exists(filePath))
			{
				// When neither file exists the signature loads as empty, not as an error.
				return new byte[0];
			}
			using (var signFile = File.OpenRead(filePath))
			{
				return signFile.ReadAllBytes();
			}
		}
	}
}
