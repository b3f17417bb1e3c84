/*
 * Copies e-mail message fields between a local message entity and the sync service's message DTO.
 * GetDTO builds a new DTO through MapToDTO, and MapFromDTO updates an existing entity in place.
 * The constructor takes a function from a string to an X509 certificate and keeps it in a
 * protected field. Enums travel as numbers and identifiers as GUID strings.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.DAL.Entities;
using EdoSyncProxy = LANBEREL.EdoSyncServiceProxy.EdoSyncService;

namespace LANBEREL.Edo.LogicLayer.Synchronization {
	class MessageDTOMapper {
		protected Func<string, X509Certificate2> _getCertFunc;
		public MessageDTOMapper( Func<string, X509Certificate2> getCertFunc) {
			this._getCertFunc = getCertFunc;
		}
		public void MapToDTO(IMessage local, EdoSyncProxy.MessageDTO dto) {
			dto.BodyText = local.BodyText;
			dto.ContentDispositionFileName = local.ContentDispositionFileName;
			dto.CreateDate = local.CreateDate;
			// Direction is sent as its numeric value in a byte and cast back to MessageDirection
			// in MapFromDTO.
			dto.Direction = (byte)local.Direction;
			dto.FromMail = local.FromMail;
			dto.FromName = local.FromName;
			dto.IsCanceled = local.IsCanceled;
			dto.IsError = local.IsError;
			dto.IsParsed = local.IsParsed;
			dto.IsProcessed = local.IsProcessed;
			dto.IsViewed = local.IsViewed;
			dto.Messageidentifier = local.Identifier.ToString();
			dto.RemoteMessageId = local.RemoteMessageId;
			dto.SendingStatus = (global::LANBEREL.EdoSyncServiceProxy.EdoSyncService.MessageSendingStatus)local.SendingStatus;
			dto.Subject = local.Subject;
			dto.ToMail = local.ToMail;
			dto.ToName = local.ToName;
			// A message with no top message sends null; otherwise the parent's GUID in string form
			// is sent.
			dto.TopMessageIdentifier = local.TopMessage != null ? local.TopMessage.Identifier.ToString() : null;
			dto.XMessageID = local.XMessageID;
		}
		/// <summary>
		/// TopMessageIdentifier is not read back here, so the entity's TopMessage link is left
		/// unchanged.
		/// </summary>
		public void MapFromDTO(IMessage local, EdoSyncProxy.MessageDTO dto) {
			local.BodyText = dto.BodyText;
			local.ContentDispositionFileName = dto.ContentDispositionFileName;
			local.CreateDate = dto.CreateDate;
			local.Direction = (global::LANBEREL.Edo.DAL.Enums.MessageDirection)dto.Direction;
			local.FromMail = dto.FromMail;
			local.FromName = dto.FromName;
			local.IsCanceled = dto.IsCanceled;
			local.IsError = dto.IsError;
			local.IsParsed = dto.IsParsed;
			local.IsProcessed = dto.IsProcessed;
			local.IsViewed = dto.IsViewed;
			// The DTO field is named Messageidentifier; a null or non-GUID value throws here after
			// the earlier fields are already assigned.
			local.Identifier = new Guid(dto.Messageidentifier);
			local.RemoteMessageId = dto.RemoteMessageId;
			local.SendingStatus = (global::LANBEREL.Edo.DAL.Enums.MessageSendingStatus)dto.SendingStatus;
			local.Subject = dto.Subject;
			local.ToMail = dto.ToMail;
			local.ToName = dto.ToName;
			local.XMessageID = dto.XMessageID;
		}
		public EdoSyncProxy.MessageDTO GetDTO(IMessage local) {
			EdoSyncProxy.MessageDTO dto = new EdoSyncProxy.MessageDTO();
			this.MapToDTO(local, dto);
			return dto;
		}
	}
}
