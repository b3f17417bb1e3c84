/*
 * Copies document fields between the local IDocument entity and the DocumentDTO of the sync
 * service. MapToDTO and MapFromDTO mirror each other field by field, and GetDTO runs MapToDTO on a
 * new DTO. Enum fields cross between the two type families by explicit casts, and the Guid
 * identifier travels as a string.
 */
using System;
using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Класс мапирования полей DTO и сущности
    /// </summary>
    internal class DocumentDTOMapper
    {
        /// <summary>
        /// Устанавливает свойства DTO объекта значениями локального объекта
        /// </summary>
        public void MapToDTO(IDocument local, DocumentDTO dto)
        {
            // An enum cast keeps the underlying numeric value, so each proxy enum must use the
            // same numbers as its local counterpart. Otherwise a value silently becomes a
            // different member.
            dto.CheckState = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.CheckDocumentState)local.CheckState;
            dto.ContentType = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.ContentType)local.ContentType;
            dto.CreateDate = local.CreateDate;
            dto.Description = local.Description;
            dto.FileName = local.FileName;
            dto.Identifier = local.Identifier.ToString();
            dto.InDocFlowId = local.InDocFlowId;
            dto.IsSignaturesOk = local.IsSignaturesOk;
            dto.PeriodCode = local.PeriodCode;
            dto.Type = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.DocumentType)local.Type;
            dto.Viewed = local.Viewed;
            dto.Year = local.Year;
            dto.Version = local.Version;
        }

        /// <summary>
        /// Устанавливает свойства локального объекта значениями DTO объекта
        /// </summary>
        public void MapFromDTO(IDocument local, DocumentDTO dto)
        {
            local.CheckState = (LANBEREL.Repository.Enums.CheckDocumentState)dto.CheckState;
            local.ContentType = (LANBEREL.Fsgs.Repository.Enums.ContentType)dto.ContentType;
            local.CreateDate = dto.CreateDate;
            local.Description = dto.Description;
            local.FileName = dto.FileName;
            // This parses back the identifier string that Guid.ToString produced in MapToDTO. A
            // null string throws ArgumentNullException and a malformed one throws FormatException.
            // In either case the fields assigned above are already overwritten and the ones below
            // stay unchanged.
            local.Identifier = new Guid(dto.Identifier);
            local.InDocFlowId = dto.InDocFlowId;
            local.IsSignaturesOk = dto.IsSignaturesOk;
            local.PeriodCode = dto.PeriodCode;
            local.Type = (LANBEREL.Fsgs.Repository.Enums.DocumentType)dto.Type;
            local.Viewed = dto.Viewed;
            local.Year = dto.Year;
            local.Version = dto.Version;
        }

        /// <summary>
        /// Обогащение DTO объекта из локального объекта
        /// </summary>
        public DocumentDTO GetDTO(IDocument local)
        {
            var dto = new DocumentDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }
}
