/*
 * Writes and reads signature bytes as files located by the company of the signature's store
 * connection, the signature identifier and the owning document's creation date. It depends on the
 * base mapper having set sEntity.Store and sEntity.Identifier before the write hook runs.
 */
using System;
using System.IO;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Implementation.Utility;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.DAL.Implementation.Mappers
{
	/// <summary>
	/// Keeps one signature file per signature, in the folder of its document's creation date.
	/// </summary>
	internal class FilestoreSignatureMapper : AbstractSignatureMapper
	{
		private IFilePathBuilder _pathBuilder;

		public FilestoreSignatureMapper(IFilePathBuilder pathBuilder, Func<PfrDataContext> context)
			: base(context)
		{
			_pathBuilder = pathBuilder;
		}

		protected override void MapSignContentToStorage(ISignature bEntity, Content.DataContext.Signature sEntity)
		{
			string company = sEntity.Store.Connection.Company.Identifier;

			// The path uses the signature identifier and the document's creation date.
			using (FileStream dms = File.Create(_pathBuilder.GetPathForSignature(company, sEntity.Identifier, sEntity.Document.CreationDate)))
			{
				bEntity.Content.Position = 0;
				bEntity.Content.StreamCopyTo(dms);
			}
		}

		protected override void MapSignContentFromStore(Content.DataContext.Signature sEntity, ISignature bEntity)
		{
			string company = sEntity.Store.Connection.Company.Identifier;

			string path = _pathBuilder.GetPathForSignature(company, sEntity.Identifier, sEntity.Document.CreationDate);

			// A missing file is not treated as an error; bEntity.Content is left as it was.
			if (!File.Exists(path))
				return;

			using (FileStream  dms = File.OpenRead(path))
			{
				// Rewinding both streams copies the whole file into the start of Content.
				bEntity.Content.Position = 0;
				dms.Position = 0;
				dms.StreamCopyTo(bEntity.Content);
			    bEntity.Content.Position = 0;
			}
		}
	}
}
