using System.IO;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
	using System;

	/// <summary>
	/// Маппер документа, который хранит содержимое документа в файловой системе
	/// </summary>
	internal class FilestoreAttachmentMapper : AbstractAttachmentMapper
	{
		private IFilePathBuilder _pathBuilder;

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="pathBuilder">построитель пути к файлу в хранилище файлов</param>
		/// <param name="signatureMapper"> mapper </param>
		/// <param name="messageMapper"> mapper </param>
		/// <param name="contractingPartyMapper"> mapper </param>
		/// <param name="connectionMapper"> mapper </param>
		/// <param name="context"> DataContext</param>
		public FilestoreAttachmentMapper(IFilePathBuilder pathBuilder, IRepositoryMapper<ISignature, Signature> signatureMapper, IRepositoryMapper<IMessage, Message> messageMapper,
			IRepositoryMapper<IContractingParty, Edo_ContractingParty> contractingPartyMapper, IRepositoryMapper<IConnection, Connection> connectionMapper,
			Func<EdoDataContext> context)
			: base(signatureMapper, messageMapper, contractingPartyMapper, connectionMapper, context)
		{
			_pathBuilder = pathBuilder;
		}

		/// <summary>
		/// Сохранить содержимое документа на файловую систему и в БД
		/// </summary>
		/// <param name="bEntity">документ в бизнес-слое</param>
		/// <param name="sEntity">документ в слое хранения</param>
		protected override void MapDocumentContentToStorage(IAttachment bEntity, Document sEntity)
		{
			// Path depends on company, identifier and creation date; changing any of these later
			// points reads at a different file than the one written.
			var path = _pathBuilder
				.GetPathForDocument(sEntity.Connection.Company.Identifier, bEntity.Identifier.ToString(), bEntity.CreationDate);

			// File.Create overwrites an existing file and throws if the directory is missing.
			using (var fileStream = File.Create(path))
			{
				// Rewinds the source so the whole content is written even if it was read before.
				bEntity.Content.Position = 0;
				bEntity.Content.StreamCopyTo(fileStream);
			}
		}


		/// <summary>
		/// В методе GetById документа читает с файловой системы в поток
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <param name="bEntity">объект бизнес-слоя</param>
		protected override void MapDocContentFromStore(Document sEntity, IAttachment bEntity)
		{
			var path = _pathBuilder
				.GetPathForDocument(sEntity.Connection.Company.Identifier, sEntity.Identifier, sEntity.CreationDate);
			// Throws if the file is absent, unlike WriteDocStoreContentTo which quietly returns.
			using (var fileStream = File.OpenRead(path))
			{
				// The target stream is not truncated, so a longer earlier content leaves trailing
				// bytes past the copied data.
				bEntity.Content.Position = 0;
				fileStream.Position = 0;
				fileStream.StreamCopyTo(bEntity.Content);
				bEntity.Content.Position = 0;
			}
		}

		/// <summary>
		/// Прочитать бинарные данные документа из файловой системы
		/// </summary>
		/// <param name="stream">поток, в который сохранять данные</param>
		/// <param name="document">документ, у которого есть связь с параметрами подключения, дата создания и идентификатор, что необходимо для построения пути</param>
		protected override void WriteDocStoreContentTo(Stream stream, Document document)
		{
			var path = _pathBuilder.GetPathForDocument(document.Connection.Company.Identifier, document.Identifier, document.CreationDate);

			if (!File.Exists(path))
			{
				// A missing file leaves the stream untouched rather than failing the lazy load.
				return;
			}
			using (var fs = File.OpenRead(path))
			{
				stream.WriteData(fs);
			}
		}
	}
}
