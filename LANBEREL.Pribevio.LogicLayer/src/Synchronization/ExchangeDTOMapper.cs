/*
 * Converts document exchanges to and from their sync DTOs. Outbound, MapToDTO also sends the email
 * of the exchange's connection. Inbound, GetExchange asks the injected factory for a new exchange
 * bound to the given connection and then fills it through MapFromDTO. The connection therefore
 * comes from the caller, not from the DTO.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
    class ExchangeDTOMapper
	{
		/// <summary>
		/// GetExchange uses this factory to create an empty exchange attached to a connection.
		/// </summary>
		protected Func<IConnection, IDocumentExchange> _createExchangeFunc;

		public ExchangeDTOMapper(Func<IConnection, IDocumentExchange> createExchangeFunc)
		{
			_createExchangeFunc = createExchangeFunc;
		}

		public void MapToDTO(IDocumentExchange local, ExchangeDTO dto)
		{
			dto.Comment = local.Comment;
            // This requires local.Connection to be set. ConnectionEmail flows one way only,
            // because MapFromDTO does not read it.
            dto.ConnectionEmail = local.Connection.Email;
			dto.CreateDate = local.CreateDate;
			dto.ExchangeID = local.ExchangeID;
			dto.FinishDate = local.FinishDate;
			dto.Identifier = local.Identifier.ToString();
			dto.IsArchive = local.IsArchive;
			dto.IsDeleted = local.IsDeleted;
			dto.IsSignaturesOk = local.IsSignaturesOk;
			dto.Quart = (PribevioSyncServiceProxy.PribevioSyncService.PribevioReportingPeriodType?)local.Quart;
			dto.StartDate = local.StartDate;
			dto.Status = local.Status;
			dto.Viewed = local.Viewed;
			dto.Year = local.Year;
		}

		public void MapFromDTO(IDocumentExchange local, ExchangeDTO dto)
		{
			local.Comment = dto.Comment;
			local.CreateDate = dto.CreateDate;
			local.ExchangeID = dto.ExchangeID;
			local.FinishDate = dto.FinishDate;
			local.Identifier = new Guid(dto.Identifier);
			local.IsArchive = dto.IsArchive;
			local.IsDeleted = dto.IsDeleted;
			local.IsSignaturesOk = dto.IsSignaturesOk;
			local.Quart = (Pribevio.DAL.Enums.PribevioReportingPeriodType?)dto.Quart;
			local.StartDate = dto.StartDate;
			local.Status = dto.Status;
			local.Viewed = dto.Viewed;
			local.Year = dto.Year;
		}

		public ExchangeDTO GetDTO(IDocumentExchange local)
		{
			var retVal = new ExchangeDTO();
			MapToDTO(local, retVal);
			return retVal;
		}

		public IDocumentExchange GetExchange(ExchangeDTO dto, IConnection connection)
		{
			// Mapping runs after creation, so the DTO's identifier and other fields overwrite any
			// values the factory assigned.
			var retVal = _createExchangeFunc(connection);
			MapFromDTO(retVal, dto);
			return retVal;
		}
	}
}
