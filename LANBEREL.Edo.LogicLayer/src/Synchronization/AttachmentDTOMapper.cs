/*
 * Copies attachment fields between the local data-layer attachment entity and the sync service's
 * attachment DTO, in both directions. MapToDTO fills a DTO the caller already holds, GetDTO builds
 * a new DTO and fills it through MapToDTO, and MapFromDTO writes DTO values onto an existing
 * entity. Enum fields cross by numeric cast and the identifier travels as a GUID string.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using EdoSyncProxy = LANBEREL.EdoSyncServiceProxy.EdoSyncService;

namespace LANBEREL.Edo.LogicLayer.Synchronization {
	class AttachmentDTOMapper {
		public void MapToDTO(IAttachment local, EdoSyncProxy.AttachmentDTO dto) {
			dto.AttachmentStatus = (int)local.AttachmentStatus;
			dto.Comment = local.Comment;
			dto.CreationDate = local.CreationDate;
			dto.Description = local.Description;
			dto.IsViewed = local.IsViewed;
			dto.Name = local.Name;
			dto.OriginalName = local.OriginalName;
			dto.IsMarking = local.IsMarking;
			// The cast keeps the numeric value, so each local type value lands on the proxy member
			// with the same number.
			dto.Type = (global::LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentType)local.Type;
			// Guid.ToString() uses the default hyphenated 36-character form, which new Guid in
			// MapFromDTO parses back.
			dto.Identifier = local.Identifier.ToString();
			dto.CancellingState = (byte)local.CancellationState;
			dto.InPackageId = local.InPackageId;
			dto.DocDate = local.DocDate;
			dto.DocNumber = local.DocNumber;
		}
		public void MapFromDTO(IAttachment local, EdoSyncProxy.AttachmentDTO dto) {
			local.AttachmentStatus = (global::LANBEREL.Edo.DAL.Enums.AttachmentStatus)dto.AttachmentStatus;
			local.Comment = dto.Comment;
			local.CreationDate = dto.CreationDate;
			local.Description = dto.Description;
			local.IsViewed = dto.IsViewed;
			local.Name = dto.Name;
			local.OriginalName = dto.OriginalName;
			local.IsMarking = dto.IsMarking;
			local.Type = (global::LANBEREL.Edo.Repository.Enums.DocumentType)dto.Type;
			// A null or malformed identifier string throws here, after the fields above have
			// already been written to the entity.
			local.Identifier = new Guid(dto.Identifier);
			local.CancellationState = (LANBEREL.Edo.DAL.Enums.CancellationState)dto.CancellingState;
			local.InPackageId = dto.InPackageId;
			local.DocNumber = dto.DocNumber;
			local.DocDate = dto.DocDate;
		}
		public EdoSyncProxy.AttachmentDTO GetDTO(IAttachment local) {
			EdoSyncProxy.AttachmentDTO dto = new EdoSyncProxy.AttachmentDTO();
			this.MapToDTO(local, dto);
			return dto;
		}
	}
}
