using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Класс мапирования полей DTO и сущности
    /// </summary>
    internal class AttributeDTOMapper
    {
        /// <summary>
        /// Устанавливает свойства DTO объекта значениями локального объекта
        /// </summary>
        public void MapToDTO(IDocumentExchangeAttribute local, ExchangeAttributeDTO dto)
        {
            // The attribute is copied as its type and value only; no identifier or link to the
            // exchange travels with it, so the receiving side has to attach it to an exchange
            // itself.
            dto.Type = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.AttributeType)local.Type;
            dto.Value = local.Value;
        }

        /// <summary>
        /// Устанавливает свойства локального объекта значениями DTO объекта
        /// </summary>
        public void MapFromDTO(IDocumentExchangeAttribute local, ExchangeAttributeDTO dto)
        {
            // Overwrites both fields unconditionally, so a null value in the DTO replaces whatever
            // the local attribute held.
            local.Type = (TORDALOR.FSGS.DAL.Enums.AttributeType)dto.Type;
            local.Value = dto.Value;
        }

        /// <summary>
        /// Обогащение DTO объекта из локального объекта
        /// </summary>
        public ExchangeAttributeDTO GetDTO(IDocumentExchangeAttribute local)
        {
            var dto = new ExchangeAttributeDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }
}
