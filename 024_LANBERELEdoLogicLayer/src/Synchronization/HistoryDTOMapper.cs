using System;
using LANBEREL.Edo.DAL.Entities;
using EdoSyncService = LANBEREL.EdoSyncServiceProxy.EdoSyncService;

namespace LANBEREL.Edo.LogicLayer.Synchronization {
	/// <summary>
	/// Copies the action, creation date and details of a history record in both directions.
	/// </summary>
	class HistoryDTOMapper {
		public void MapToDTO(IHistoryRecord local, EdoSyncService.HistoryActionDTO dto) {
			dto.Action = local.Action;
			dto.CreationDate = local.CreationDate;
			dto.Details = local.Details;
		}
		public void MapFromDTO(IHistoryRecord local, EdoSyncService.HistoryActionDTO dto) {
			local.Action = dto.Action;
			local.CreationDate = dto.CreationDate;
			local.Details = dto.Details;
		}
		public EdoSyncService.HistoryActionDTO GetDTO(IHistoryRecord local) {
			EdoSyncService.HistoryActionDTO dto = new EdoSyncService.HistoryActionDTO();
			this.MapToDTO(local, dto);
			return dto;
		}
	}
}
