/*
 * Copies document fields between the local document entity and the sync service's document DTO in
 * both directions. GetDTO creates a DTO and fills it through MapToDTO, while MapFromDTO updates an
 * existing entity in place. Enums are passed by numeric value and the identifier as a GUID string.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using EdoSyncProxy = LANBEREL.EdoSyncServiceProxy.EdoSyncService;

namespace LANBEREL.Edo.LogicLayer.Synchronization {
	class DocumentDTOMapper {
		public void MapToDTO(IDocument local, EdoSyncProxy.DocumentDTO dto) {
			dto.CreationDate = local.CreationDate;
			dto.Description = local.Description;
			dto.IsViewed = local.IsViewed;
			dto.Name = local.Name;
			dto.OriginalName = local.OriginalName;
			dto.IsMarking = local.IsMarking;
			dto.Type = (global::LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentType)local.Type;
			dto.Identifier = local.Identifier.ToString();
			dto.CancellingState = (byte)local.CancellationState;
			dto.InPackageId = local.InPackageId;
			dto.DocDate = local.DocDate;
			dto.DocNumber = local.DocNumber;
		}
		public void MapFromDTO(IDocument local, EdoSyncProxy.DocumentDTO dto) {
			local.CreationDate = dto.CreationDate;
			local.Description = dto.Description;
			local.IsViewed = dto.IsViewed;
			local.Name = dto.Name;
			local.OriginalName = dto.OriginalName;
			local.IsMarking = dto.IsMarking;
			local.Type = (global::LANBEREL.Edo.Repository.Enums.DocumentType)dto.Type;
			// Parsing throws on a null or invalid identifier, leaving the entity partly updated
			// with the fields set above.
			local.Identifier = new Guid(dto.Identifier);
			local.CancellationState = (LANBEREL.Edo.DAL.Enums.CancellationState)dto.CancellingState;
			local.InPackageId = dto.InPackageId;
			local.DocNumber = dto.DocNumber;
			local.DocDate = dto.DocDate;
		}
		public EdoSyncProxy.DocumentDTO GetDTO(IDocument local) {
			EdoSyncProxy.DocumentDTO dto = new EdoSyncProxy.DocumentDTO();
			this.MapToDTO(local, dto);
			return dto;
		}
	}
}
