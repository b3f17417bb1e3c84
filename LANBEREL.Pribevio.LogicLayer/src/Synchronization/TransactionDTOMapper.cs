/*
 * Copies a transaction's sender and recipient emails and registration numbers, its dates, status,
 * direction, type, package name and remote transfer id between the local entity and its sync DTO.
 * Both methods handle the same sixteen fields, so a round trip through GetDTO and MapFromDTO
 * restores them all, with the identifier passing through its Guid string form.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
	internal class TransactionDTOMapper
	{
		public void MapToDTO(ITransaction local, TransactionDTO dto)
		{
			dto.CreateDate = local.CreateDate;
			dto.Direction = local.Direction;
			dto.FromEmail = local.FromEmail;
			dto.FromRegNumber = local.FromRegNumber;
			dto.Identifier = local.Identifier.ToString();
			dto.IsSignaturesOk = local.IsSignaturesOk;
			dto.PackageName = local.PackageName;
			dto.ReceiveDate = local.ReceiveDate;
			dto.RemoteTransferId = local.RemoteTransferId;
			dto.SendDate = local.SendDate;
			dto.Status = local.Status;
			dto.Subject = local.Subject;
			dto.ToEmail = local.ToEmail;
			dto.ToRegNumber = local.ToRegNumber;
			dto.Type = local.Type;
			dto.Viewed = local.Viewed;
		}

		public void MapFromDTO(ITransaction local, TransactionDTO dto)
		{
			local.CreateDate = dto.CreateDate;
			local.Direction = dto.Direction;
			local.FromEmail = dto.FromEmail;
			local.FromRegNumber = dto.FromRegNumber;
			// Only the identifier is converted here. new Guid throws on a null or malformed
			// string, which leaves the four fields set above already changed on the entity.
			local.Identifier = new Guid(dto.Identifier);
			local.IsSignaturesOk = dto.IsSignaturesOk;
			local.PackageName = dto.PackageName;
			local.ReceiveDate = dto.ReceiveDate;
			local.RemoteTransferId = dto.RemoteTransferId;
			local.SendDate = dto.SendDate;
			local.Status = dto.Status;
			local.Subject = dto.Subject;
			local.ToEmail = dto.ToEmail;
			local.ToRegNumber = dto.ToRegNumber;
            local.Type = dto.Type;
			local.Viewed = dto.Viewed;
		}

		public TransactionDTO GetDTO(ITransaction local)
		{
			var retVal = new TransactionDTO();
			MapToDTO(local, retVal);
			return retVal;
		}
	}
}
