using System;
using LANBEREL.Edo.DAL.Entities;
using EdoSyncService = LANBEREL.EdoSyncServiceProxy.EdoSyncService;

namespace LANBEREL.Edo.LogicLayer.Synchronization {
	/// <summary>
	/// Copies transaction fields in both directions; unlike the other mappers, Identifier passes
	/// through without any Guid conversion.
	/// </summary>
	class TransactionDTOMapper {
		public void MapToDTO(IDocExTransaction transaction, EdoSyncService.TransactionDTO dto) {
			dto.CreationDate = transaction.CreationDate;
			dto.Direction = transaction.Direction;
			dto.FromEmail = transaction.FromEmail;
			dto.ReceiveDate = transaction.ReceiveDate;
			dto.SendDate = transaction.SendDate;
			dto.SerialNumber = transaction.SerialNumber;
			dto.Status = transaction.Status;
			dto.Subject = transaction.Subject;
			dto.ToEmail = transaction.ToEmail;
			dto.Type = transaction.Type;
			dto.Warning = transaction.Warning;
			// Copied as is; both directions must keep it unchanged so the server and client refer
			// to the same transaction.
			dto.Identifier = transaction.Identifier;
		}
		/// <summary>
		/// Overwrites every listed field, including Identifier, so pass only the DTO that belongs
		/// to this transaction.
		/// </summary>
		public void MapFromDTO(IDocExTransaction transaction, EdoSyncService.TransactionDTO dto) {
			transaction.CreationDate = dto.CreationDate;
			transaction.Direction = dto.Direction;
			transaction.FromEmail = dto.FromEmail;
			transaction.ReceiveDate = dto.ReceiveDate;
			transaction.SendDate = dto.SendDate;
			transaction.SerialNumber = dto.SerialNumber;
			transaction.Status = dto.Status;
			transaction.Subject = dto.Subject;
			transaction.ToEmail = dto.ToEmail;
			transaction.Type = dto.Type;
			transaction.Warning = dto.Warning;
			transaction.Identifier = dto.Identifier;
		}
		public EdoSyncService.TransactionDTO GetDTO(IDocExTransaction transaction) {
			EdoSyncService.TransactionDTO dto = new EdoSyncService.TransactionDTO();
			this.MapToDTO(transaction, dto);
			return dto;
		}
	}
}
