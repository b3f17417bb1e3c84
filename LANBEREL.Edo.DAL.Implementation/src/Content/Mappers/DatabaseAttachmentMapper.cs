using System;
using System.Data.Linq;
using System.IO;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
	/// <summary>
	/// Маппер документа, который хранит содержимое документа в базе даных
	/// </summary>
	internal class DatabaseAttachmentMapper : AbstractAttachmentMapper
	{
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="signatureMapper"> mapper </param>
		/// <param name="messageMapper"> mapper </param>
		/// <param name="contractingPartyMapper"> mapper </param>
		/// <param name="connectionMapper"> mapper </param>
		/// <param name="context"> DataContext </param>
		public DatabaseAttachmentMapper(IRepositoryMapper<ISignature, Signature> signatureMapper, IRepositoryMapper<IMessage, Message> messageMapper,
			IRepositoryMapper<IContractingParty, Edo_ContractingParty> contractingPartyMapper, IRepositoryMapper<IConnection, Connection> connectionMapper,
			Func<EdoDataContext> context)
			: base(signatureMapper, messageMapper, contractingPartyMapper, connectionMapper, context)
		{
		}

		/// <summary>
		/// сохранить бинарные данные документа при создании/обновлении в базе данных
		/// </summary>
		/// <param name="bEntity">документ в бизнес-слое</param>
		/// <param name="sEntity">документ в слое хранения</param>
		protected override void MapDocumentContentToStorage(IAttachment bEntity, Document sEntity)
		{
			// Creates an empty store on first save, so a document with no Store row still gets
			// one.
			var store = GetStore(sEntity);

			bEntity.Content.Position = 0;
			// Reads from position 0 so the whole stream is stored regardless of earlier reads.
			store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
		}


		/// <summary>
		/// В методе GetById дополнительно читает бинарные данные документа из базы данных
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <param name="bEntity">объект бизнес-слоя</param>
		protected override void MapDocContentFromStore(Document sEntity, IAttachment bEntity)
		{
			var store = GetStore(sEntity);
			if (store.BinaryData != null)
			{
				// Truncates first so shorter new content leaves no tail of older bytes.
				bEntity.Content.SetLength(0);
				bEntity.Content.WriteData(store.BinaryData.ToArray());
				bEntity.Content.Position = 0;
			}
		}

		/// <summary>
		/// Прочитать бинарные данные документа из БД
		/// </summary>
		/// <param name="stream">поток, в который сохранять данные</param>
		/// <param name="document">документ, у которого есть связь с параметрами подключения, дата создания и идентификатор, что необходимо для построения пути</param>
		protected override void WriteDocStoreContentTo(Stream stream, Document document)
		{
			var store = GetStore(document);
			// A null BinaryData leaves the caller's stream unchanged.
			if (store.BinaryData != null)
			{
				stream.SetLength(0);
				stream.WriteData(store.BinaryData.ToArray());
				stream.Position = 0;
			}
		}

		private Store GetStore(Document sEntity)
		{
			if (sEntity.Store == null)
			{
				// The new store starts with an empty array, so readers see zero bytes rather than
				// null; assigning it to the Document queues an insert on submit.
				sEntity.Store = new Store
				{
					BinaryData = new byte[0]
				};

			}
			return sEntity.Store;
		}
	}
}
