/*
 * Copies exchange dates, identifiers, status and type between a local document exchange entity and
 * the sync service's exchange DTO. GetDTO wraps MapToDTO to produce a new DTO, and MapFromDTO
 * writes onto an existing entity.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using EdoSyncProxy = LANBEREL.EdoSyncServiceProxy.EdoSyncService;

namespace LANBEREL.Edo.LogicLayer.Synchronization {
	class DocumentExchangeDTOMapper {
		public void MapToDTO(IDocumentExchange exchange, EdoSyncProxy.DocumentExchangeDTO dto) {
			dto.CreationDate = exchange.CreationDate;
			dto.ExchangeGuid = exchange.ExchangeGuid;
			dto.FinishDate = exchange.FinishDate;
			dto.GroupExchangeIdentifier = exchange.GroupExchangeIdentifier;
			dto.StartDate = exchange.StartDate;
			dto.Status = (global::LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeStatus)exchange.Status;
			dto.Type = (global::LANBEREL.EdoSyncServiceProxy.EdoSyncService.DocumentExchangeType)exchange.Type;
			// TargetContractingParty must be set, otherwise this dereference throws.
			dto.ContractingPartyAbonentIdentifier = exchange.TargetContractingParty.AbonentIdentifier;
		}
		/// <summary>
		/// ContractingPartyAbonentIdentifier is not read back here, so the entity's contracting
		/// party stays as it was.
		/// </summary>
		public void MapFromDTO(IDocumentExchange exchange, EdoSyncProxy.DocumentExchangeDTO dto) {
			exchange.CreationDate = dto.CreationDate;
			exchange.ExchangeGuid = dto.ExchangeGuid;
			exchange.FinishDate = dto.FinishDate;
			exchange.GroupExchangeIdentifier = dto.GroupExchangeIdentifier;
			exchange.StartDate = dto.StartDate;
			exchange.Status = (global::LANBEREL.Edo.DAL.Enums.DocumentExchangeStatus)dto.Status;
			exchange.Type = (global::LANBEREL.Edo.Repository.Enums.DocumentExchangeType)dto.Type;
		}
		public EdoSyncProxy.DocumentExchangeDTO GetDTO(IDocumentExchange exchange) {
			EdoSyncProxy.DocumentExchangeDTO dto = new EdoSyncProxy.DocumentExchangeDTO();
			this.MapToDTO(exchange, dto);
			return dto;
		}
	}
}
