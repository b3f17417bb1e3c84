/*
 * Copies document exchange transaction fields between the local transaction entity and the sync
 * service's transaction DTO in both directions. GetDTO creates a DTO and fills it through
 * MapToDTO, while MapFromDTO updates an existing transaction in place. Direction and status are
 * sent as bytes, and type by numeric cast to the proxy enum.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using EdoSyncProxy = LANBEREL.EdoSyncServiceProxy.EdoSyncService;

namespace LANBEREL.Edo.LogicLayer.Synchronization {
	class TransactionDTOMapper {
		public void MapToDTO(IDocExTransaction transaction, EdoSyncProxy.TransactionDTO dto) {
			dto.CreationDate = transaction.CreationDate;
			dto.Direction = (byte)transaction.Direction;
			dto.FromEmail = transaction.FromEmail;
			dto.ReceiveDate = transaction.ReceiveDate;
			dto.SendDate = transaction.SendDate;
			dto.SerialNumber = transaction.SerialNumber;
			dto.Status = (byte)transaction.Status;
			dto.Subject = transaction.Subject;
			dto.ToEmail = transaction.ToEmail;
			dto.Type = (global::LANBEREL.EdoSyncServiceProxy.EdoSyncService.TransactionType)transaction.Type;
			dto.Warning = transaction.Warning;
			// The identifier is copied directly with no string conversion, so MapFromDTO needs no
			// parsing and cannot fail on it.
			dto.Identifier = transaction.Identifier;
		}
		public void MapFromDTO(IDocExTransaction transaction, EdoSyncProxy.TransactionDTO dto) {
			transaction.CreationDate = dto.CreationDate;
			// The byte read from the DTO is cast back to the local direction enum by number.
			transaction.Direction = (global::LANBEREL.Edo.DAL.Enums.TransactionDirection)dto.Direction;
			transaction.FromEmail = dto.FromEmail;
			transaction.ReceiveDate = dto.ReceiveDate;
			transaction.SendDate = dto.SendDate;
			transaction.SerialNumber = dto.SerialNumber;
			transaction.Status = (global::LANBEREL.Edo.DAL.Enums.TransactionStatus)dto.Status;
			transaction.Subject = dto.Subject;
			transaction.ToEmail = dto.ToEmail;
			// Type maps back to the Repository enum, unlike direction and status, which use the
			// DAL enums.
			transaction.Type = (global::LANBEREL.Edo.Repository.Enums.TransactionType)dto.Type;
			transaction.Warning = dto.Warning;
			transaction.Identifier = dto.Identifier;
		}
		public EdoSyncProxy.TransactionDTO GetDTO(IDocExTransaction transaction) {
			EdoSyncProxy.TransactionDTO dto = new EdoSyncProxy.TransactionDTO();
			this.MapToDTO(transaction, dto);
			return dto;
		}
	}
}
