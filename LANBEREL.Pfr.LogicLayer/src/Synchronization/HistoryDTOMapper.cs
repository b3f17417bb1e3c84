/*
 * Converts exchange history records between IPfrHistoryRecord and HistoryRecordDTO. The action
 * enum is cast by its number, date and details copy directly, and the Guid identifier goes out as
 * a string and is parsed back on the way in.
 */
using System;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.PfrSyncServiceProxy.PfrSyncService;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    internal class HistoryDTOMapper
    {
        public void MapToDTO(IPfrHistoryRecord local, HistoryRecordDTO dto)
        {
            dto.Action = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.DocumentExchangeHistoryAction)local.Action;
            dto.Date = local.Date;
            dto.Details = local.Details;
            dto.Identifier = local.Identifier.ToString();
        }

        public void MapFromDTO(IPfrHistoryRecord local, HistoryRecordDTO dto)
        {
            local.Action= (global::LANBEREL.Pfr.DAL.Enums.DocumentExchangeHistoryAction)dto.Action ;
            local.Date= dto.Date ;
            local.Details= dto.Details;
            // Parsing comes last, so a bad Identifier throws after Action, Date and Details are
            // already set.
            local.Identifier = new Guid(dto.Identifier);
        }

        public HistoryRecordDTO GetDTO(IPfrHistoryRecord local)
        {
            HistoryRecordDTO dto = new HistoryRecordDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }
}
