/*
 * Maps document exchanges between IDocumentExchange and ExchangeDTO, field by field, with numeric
 * enum casts in both directions. GetDTO builds a new DTO from an exchange. GetExchange asks the
 * factory supplied at construction for an exchange tied to a connection, then overwrites its
 * fields from the DTO. Because each enum is cast by its number, a value the target enum does not
 * define is still stored rather than rejected, so both enum sets must keep the same numbering.
 */
using System;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.PfrSyncServiceProxy.PfrSyncService;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    internal class ExchangeDTOMapper
    {
        /// <summary>
        /// Factory for new exchanges given their connection. It is protected, so derived mappers
        /// can reach it. It is not checked for null, so a null factory fails only when GetExchange
        /// runs.
        /// </summary>
        protected Func<IConnection, IDocumentExchange> _createExchangeFunc;

        public ExchangeDTOMapper(Func<IConnection, IDocumentExchange> createExchangeFunc)
        {
            _createExchangeFunc = createExchangeFunc;
        }
        
        public void MapToDTO(IDocumentExchange local, ExchangeDTO dto)
        {
            dto.Category = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.DocumentExchangeCategories)local.Categories;
            dto.CheckState = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.CheckDocumentState)local.CheckState;
            dto.Content = local.Content;
            dto.CorrectionNumber = local.CorrectionNumber;
            dto.CreateDate = local.CreateDate;
            dto.ExchangeID = local.ExchangeID;
            dto.FeatureEnum = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.PFRVersionFeature)local.FeatureEnum;
            dto.FinishDate = local.FinishDate;
            // Sent as the hyphenated string form that MapFromDTO parses back with new Guid.
            dto.Identifier = local.Identifier.ToString();
            dto.IsArchive = local.IsArchive;
            dto.PackageVersion = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.PackageVersion)local.PackageVersion;
            dto.PeriodCode = local.PeriodCode;
            dto.ResponseTo = local.ResponseTo;
            dto.StartDate = local.StartDate;
            dto.Status = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.DocumentExchangeStatus)local.Status;
            dto.Type = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.ExchangeType)local.Type;
            dto.Warning = local.Warning;
            dto.Year = local.Year;
            dto.Direction = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.Direction)local.Direction;
        }

        public void MapFromDTO(IDocumentExchange local, ExchangeDTO dto)
        {
            local.Categories = (global::LANBEREL.Pfr.DAL.Enums.DocumentExchangeCategories)dto.Category;
            local.CheckState = (global::LANBEREL.Repository.Enums.CheckDocumentState)dto.CheckState;
            local.Content = dto.Content;
            local.CorrectionNumber = dto.CorrectionNumber;
            local.CreateDate = dto.CreateDate;
            local.ExchangeID = dto.ExchangeID;
            local.FeatureEnum = (global::LANBEREL.Pfr.Repository.Enums.PFRVersionFeature)dto.FeatureEnum;
            local.FinishDate = dto.FinishDate;
            // A malformed or null Identifier throws here after Categories through FinishDate are
            // already written, leaving local partly updated.
            local.Identifier = new Guid(dto.Identifier);
            local.IsArchive = dto.IsArchive;
            local.PackageVersion = (global::LANBEREL.Pfr.Repository.Enums.PackageVersion)dto.PackageVersion;
            local.Direction = (global::LANBEREL.Infrastructure.DAL.Enums.Direction)dto.Direction;
            local.PeriodCode = dto.PeriodCode;
            local.ResponseTo = dto.ResponseTo;
            local.StartDate = dto.StartDate;
            local.Status = (global::LANBEREL.Pfr.DAL.Enums.DocumentExchangeStatus)dto.Status;
            local.Type = (global::LANBEREL.Pfr.Repository.Enums.ExchangeType)dto.Type;
            local.Warning = dto.Warning;
            local.Year = dto.Year;
        }

        public ExchangeDTO GetDTO(IDocumentExchange local)
        {
            ExchangeDTO dto = new ExchangeDTO();
            MapToDTO(local, dto);
            return dto;
        }

        /// <summary>
        /// The factory receives the connection first. MapFromDTO then replaces every field it maps,
        /// Identifier included, whatever values the factory set for them.
        /// </summary>
        public IDocumentExchange GetExchange(ExchangeDTO dto, IConnection connection)
        {
            var local = _createExchangeFunc(connection);
            MapFromDTO(local, dto);
            return local;
        }
    }
}
