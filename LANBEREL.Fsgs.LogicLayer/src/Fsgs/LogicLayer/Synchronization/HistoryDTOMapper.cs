using System;
using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Класс мапирования полей DTO и сущности
    /// </summary>
    internal class HistoryDTOMapper
    {
        /// <summary>
        /// Устанавливает свойства DTO объекта значениями локального объекта
        /// </summary>
        public void MapToDTO(IHistoryRecord local, HistoryRecordDTO dto)
        {
            dto.Action = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.DocumentHistoryAction)local.Action;
            dto.Date = local.Date;
            dto.Details = local.Details;
            // The history identifier is sent as a string; MapFromDTO parses it back into a Guid.
            dto.Identifier = local.Identifier.ToString();
        }

        /// <summary>
        /// Устанавливает свойства локального объекта значениями DTO объекта
        /// </summary>
        public void MapFromDTO(IHistoryRecord local, HistoryRecordDTO dto)
        {
            local.Action = (TORDALOR.FSGS.DAL.Enums.DocumentHistoryAction)dto.Action;
            local.Date = dto.Date;
            local.Details = dto.Details;
            // Throws when the string is null or not a Guid, leaving action, date and details
            // already overwritten.
            local.Identifier = new Guid(dto.Identifier);
        }

        /// <summary>
        /// Обогащение DTO объекта из локального объекта
        /// </summary>
        public HistoryRecordDTO GetDTO(IHistoryRecord local)
        {
            var dto = new HistoryRecordDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }
}
