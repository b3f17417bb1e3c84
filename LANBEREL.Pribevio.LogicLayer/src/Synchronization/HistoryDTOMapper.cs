/*
 * Copies a history record's action, date, details and identifier between the local entity and its
 * sync DTO; GetDTO builds a new DTO through MapToDTO.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
    internal class HistoryDTOMapper
	{
		public void MapToDTO(IHistoryRecord local, HistoryRecordDTO dto)
		{
			dto.Action = local.Action;
			dto.Date = local.Date;
			dto.Details = local.Details;
			dto.Identifier = local.Identifier.ToString();
		}

		public void MapFromDTO(IHistoryRecord local, HistoryRecordDTO dto)
		{
			local.Action = dto.Action;
			local.Date = dto.Date;
			local.Details = dto.Details;
			// Parsing the Guid is the last step, so a malformed identifier throws after the other
			// three fields have already been overwritten.
			local.Identifier = new Guid(dto.Identifier);
		}

		public HistoryRecordDTO GetDTO(IHistoryRecord local)
		{
			var retVal = new HistoryRecordDTO();
			MapToDTO(local, retVal);
			return retVal;
		}
	}
}
