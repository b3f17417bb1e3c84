namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
	using System;
	using System.Collections.Generic;
	using System.Data.Linq;
	using System.IO;
	using System.Linq;
	using LANBEREL.Edo.DAL.Entities;
	using LANBEREL.Edo.DAL.Enums;
	using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
	using LANBEREL.Repository.DAL.Entities;
	using LANBEREL.UnitOfWork;
	using LANBEREL.UnitOfWork.Linq2Sql;
	using LANBEREL.Utility.Extensions;

	/// <summary>
	/// Маппер вложения
	/// </summary>
	internal abstract class AbstractAttachmentMapper : LinqToSqlMapper<IAttachment, Document, EdoDataContext>
	{
		private IRepositoryMapper<ISignature, Signature> _signatureMapper;
		private IRepositoryMapper<IMessage, Message> _messageMapper;
		private IRepositoryMapper<IContractingParty, Edo_ContractingParty> _contractingPartyMapper;
		private IRepositoryMapper<IConnection, Connection> _connectionMapper;

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="signatureMapper"></param>
		/// <param name="messageMapper"></param>
		/// <param name="contractingPartyMapper"></param>
		/// <param name="connectionMapper"></param>
		/// <param name="context"></param>
		public AbstractAttachmentMapper(IRepositoryMapper<ISignature, Signature> signatureMapper, IRepositoryMapper<IMessage, Message> messageMapper,
			IRepositoryMapper<IContractingParty, Edo_ContractingParty> contractingPartyMapper, IRepositoryMapper<IConnection, Connection> connectionMapper,
			Func<EdoDataContext> context)
			: base(context)
		{
			_signatureMapper = signatureMapper;
			_messageMapper = messageMapper;
			_contractingPartyMapper = contractingPartyMapper;
			_connectionMapper = connectionMapper;
		}

		/// <summary>
		/// Сопоставить поля из объекта из бизнес-слоя с уже имеющимся в хранилище объектом для последующего сохранения
		/// </summary>
		/// <param name="bEntity">объект бизнес-слоя</param>
		/// <param name="sEntity">объект хранилища</param>
		public override void MapBusinesToStorage(IAttachment bEntity, Document sEntity)
		{
			// The business Guid is matched against the stored identifier as text, so storage
			// identifiers must hold the Guid's default "D" form; no match leaves the connection
			// null.
			var connection = DataContext.Connections.FirstOrDefault(c => c.Identifier == bEntity.ConnectionIdentifier.ToString());
			sEntity.Connection = connection;

			// Looked up through the context helper, so a missing contractor likewise leaves the
			// link null rather than failing.
			var contractor = GetEntityFromContext<Edo_ContractingParty>(c => c.Identifier == bEntity.ContractorIdentifier.ToString());
			sEntity.Edo_ContractingParty = contractor;

			sEntity.CreationDate = bEntity.CreationDate;
			sEntity.Description = bEntity.Description;
			sEntity.DocumentType = (int)bEntity.Type;
			sEntity.Name = bEntity.Name;
			sEntity.OriginalName = bEntity.OriginalName;
			sEntity.IsMarking = bEntity.IsMarking;
			sEntity.IsTraceable = bEntity.IsTraceable;
			sEntity.CancellingState = (byte)bEntity.CancellationState;
			sEntity.InPackageId = bEntity.InPackageId;
			sEntity.DocNumber = bEntity.DocNumber;
			sEntity.DocDate = bEntity.DocDate;
			sEntity.SetFlags(DocumentFlags.Viewed, bEntity.IsViewed);

			// ReSharper disable once FormatStringProblem
			sEntity.Identifier = bEntity.Identifier.ToString();

			// ReSharper restore FormatStringProblem
			// если содержимое документа было изменено, необходимо дополнительно выполнить и такое сопоставление
			if (bEntity.IsContentChanged)
			{
				// Runs after the connection is set, because the file-store variant builds its path
				// from sEntity.Connection.Company; reordering would read the old or a null
				// connection.
				MapDocumentContentToStorage(bEntity, sEntity);
			}

			// если подписи к документу были изменены, необходимо дополнительно выполнить и такое сопоставление
			if (bEntity.IsSignaturesChanged)
			{
				MapSignaturesBusinesToStorage(bEntity, sEntity);
			}

			// Status and comment are written last, after content and signature mapping; both are
			// plain copies that neither step reads.
			sEntity.AttachmentStatus = (int)bEntity.AttachmentStatus;
			sEntity.Comment = bEntity.Comment;
		}

		#region Стандическое воздействие
		/// <summary>
		/// Дополнительное воздействие в методе MapStorageToBusines
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <param name="bEntity">объект бизнес-слоя</param>
		public override void MapStorageToBusines(Document sEntity, IAttachment bEntity)
		{
			bEntity.CreationDate = sEntity.CreationDate;
			bEntity.Description = sEntity.Description;
			// Throws if the stored identifier is not a valid Guid string.
			bEntity.Identifier = new Guid(sEntity.Identifier);

			bEntity.IsViewed = sEntity.GetFlags(DocumentFlags.Viewed, true);
			bEntity.Name = sEntity.Name;
			bEntity.OriginalName = sEntity.OriginalName;
			// Explicit cast from a nullable column: a null IsMarking throws
			// InvalidOperationException here.
			bEntity.IsMarking = sEntity.IsMarking;
			bEntity.IsTraceable = sEntity.IsTraceable;
			// Enum casts accept any stored number, so out-of-range values pass through unchecked.
			bEntity.CancellationState = (CancellationState)sEntity.CancellingState;
			bEntity.Type = (Repository.Enums.DocumentType)sEntity.DocumentType;
			bEntity.AttachmentStatus = (AttachmentStatus)sEntity.AttachmentStatus;
			bEntity.Comment = sEntity.Comment;

			bEntity.InPackageId = sEntity.InPackageId;
			bEntity.DocNumber = sEntity.DocNumber;
			bEntity.DocDate = sEntity.DocDate;
		}

		/// <summary>
		/// Сопоставить поля из объекта хранилища в новый объект слоя бизнес-логики
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <returns>
		/// объект бизнес-слоя
		/// </returns>
		public override IAttachment MapStorageToBusines(Document sEntity)
		{
			// Content and signatures are loaded lazily through callbacks that keep sEntity
			// captured; reading them later needs the Document's connection, store or signature set
			// to still be reachable.
			var result = new ProxyAttachmentEntity(s =>
			{
				WriteDocStoreContentTo(s, sEntity);
				// Rewinds so the consumer reads from the start of freshly written content.
				s.Position = 0;
			}, () =>
			{
				return MapSignaturesStorageToBusines(sEntity);
			});
			MapStorageToBusines(sEntity, result);
			return result;
		}
		#endregion

		#region Работа с содержимым документа
		/// <summary>
		/// Сопоставить содержимое документа в хранилище с содержимым документа в бизнес-слое
		/// </summary>
		/// <param name="bEntity">объект в бизнес-слое</param>
		/// <param name="sEntity">объект в слое хранения</param>
		protected abstract void MapDocumentContentToStorage(IAttachment bEntity, Document sEntity);

		/// <summary>
		/// В методе GetById дополнительно читает бинарные данные документа из хранилища
		/// </summary>
		/// <param name="sEntity">объект хранилища</param>
		/// <param name="bEntity">объект бизнес-слоя</param>
		protected abstract void MapDocContentFromStore(Document sEntity, IAttachment bEntity);

		/// <summary>
		/// Прочитать бинарные данные документа из слоя хранения
		/// </summary>
		/// <param name="stream">поток, в который сохранять данные</param>
		/// <param name="document">документ, у которго есть связь с параметрами подключения, дата создания и идентификатор, что необходимо для построения пути</param>
		protected abstract void WriteDocStoreContentTo(Stream stream, Document document);
		#endregion

		#region Подписи

		/// <summary>
		/// Возвращает свойство DocumentSignatures, не вызывая запросов к БД
		/// </summary>
		/// <param name="sEntity">документ в хранилище</param>
		/// <returns>свойство, без запросов к БД</returns>
		private List<ISignature> MapSignaturesStorageToBusines(Document sEntity)
		{
			// если с Document загружали подписи, то будет быстро
			var result = new List<ISignature>();
			// Enumerating the signature set triggers a database load unless the signatures were
			// fetched together with the Document.
			foreach (var signature in sEntity.Signatures)
			{
				result.Add(_signatureMapper.MapStorageToBusines(signature));
			}
			return result;
		}

		/// <summary>
		/// Вставляет/обновляет/удаляет подписи к документу, производя сравнение с уже имеющимися, то есть в слоя хранения
		/// </summary>
		/// <param name="bEntity">документ в бизнес-слое</param>
		/// <param name="sEntity">объект в слое хранения</param>
		private void MapSignaturesBusinesToStorage(IAttachment bEntity, Document sEntity)
		{
			// удаление уже ненужных подписей
			var signaturesToRemove = sEntity.Signatures.Where(s => bEntity.DocumentSignatures.All(x => x.CertificateThumbprint + x.Name.EmptyIfNull() != s.Thumbprint + s.Name.EmptyIfNull()));
			// Removal matches on thumbprint plus name, as the insert/update loop below does; a
			// signature whose name changed but thumbprint stayed has its old row removed and a
			// new row inserted.
			DataContext.Signatures.DeleteAllOnSubmit(signaturesToRemove);

			// добавление новых
			foreach (var signature in bEntity.DocumentSignatures)
			{
				// Null names count as empty, so "AB" + null and "AB" + "" give the same key "AB".
				var newSignatureThumbprintAndName = signature.CertificateThumbprint + signature.Name.EmptyIfNull();
				var s = sEntity.Signatures.FirstOrDefault(s1 =>
					s1.Thumbprint + s1.Name.EmptyIfNull() == newSignatureThumbprintAndName);
				if (s.IsNull())
				{
					s = new Signature();
					// Assigning Document attaches the new signature to sEntity's set, so LINQ to
					// SQL inserts it on submit.
					s.Document = sEntity;
				}
				_signatureMapper.MapBusinesToStorage(signature, s);
			}
		}
		#endregion
	}
}
