/*
 * Converts history records to and from the service's transfer object; GetDTO builds a fresh object
 * and fills it through MapToDTO, and the action crosses as a number.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using EdoSyncProxy = LANBEREL.EdoSyncServiceProxy.EdoSyncService;

namespace LANBEREL.Edo.LogicLayer.Synchronization {
	/// <summary>
	/// Copies the action, creation date and details of a history record in both directions.
	/// </summary>
	class HistoryDTOMapper {
		public void MapToDTO(IHistoryRecord local, EdoSyncProxy.HistoryActionDTO dto) {
			// The byte cast keeps the action's numeric value, and MapFromDTO casts it back, so the
			// local and service numbering must match.
			dto.Action = (byte)local.Action;
			dto.CreationDate = local.CreationDate;
			dto.Details = local.Details;
		}
		public void MapFromDTO(IHistoryRecord local, EdoSyncProxy.HistoryActionDTO dto) {
			local.Action = (global::LANBEREL.Edo.DAL.Enums.ActionType)dto.Action;
			local.CreationDate = dto.CreationDate;
			local.Details = dto.Details;
		}
		public EdoSyncProxy.HistoryActionDTO GetDTO(IHistoryRecord local) {
			EdoSyncProxy.HistoryActionDTO dto = new EdoSyncProxy.HistoryActionDTO();
			this.MapToDTO(local, dto);
			return dto;
		}
	}
}
