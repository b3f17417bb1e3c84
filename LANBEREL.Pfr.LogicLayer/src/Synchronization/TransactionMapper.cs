/*
 * Carries transaction records between ITransaction and TransactionDTO, copying addresses,
 * registration numbers, dates, content and status in both directions. PackageVersion, Status and
 * Type move as numeric enum casts between the local enum types and the DTO's, so they stay
 * meaningful only while both sides keep matching values. A number with no defined member is still
 * assigned. Identifier is the only field converted through text: Guid to string outward, parsed
 * back inward.
 */
using System;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.PfrSyncServiceProxy.PfrSyncService;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    internal class TransactionMapper
    {
        public void MapToDTO(ITransaction local, TransactionDTO dto)
        {
            // AssociateExchangeIdentifier is assigned directly, with none of the string conversion
            // that Identifier gets.
            dto.AssociateExchangeIdentifier = local.AssociateExchangeIdentifier;
            dto.Content = local.Content;
            dto.CreateDate = local.CreateDate;
            dto.From = local.From;
            dto.FromRegNumber = local.FromRegNumber;
            dto.Identifier = local.Identifier.ToString();
            dto.PackageVersion = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.PackageVersion)local.PackageVersion;
            dto.ReceiveDate = local.ReceiveDate;
            dto.RecipientThumbprint = local.RecipientThumbprint;
            dto.RemoteTransferID = local.RemoteTransferID;
            dto.SendDate = local.SendDate;
            // The status number is passed through unchanged, so a local status without a DTO
            // counterpart arrives as a bare number.
            dto.Status = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.TransactionStatus)local.Status;
            dto.Subject = local.Subject;
            dto.To = local.To;
            dto.ToRegNumber = local.ToRegNumber;
            dto.Type = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.TransactionType)local.Type;
            dto.Warning = local.Warning;
            dto.ZipContentName = local.ZipContentName;
        }

        public void MapFromDTO(ITransaction local, TransactionDTO dto)
        {
            local.AssociateExchangeIdentifier = dto.AssociateExchangeIdentifier;
            local.Content = dto.Content;
            local.CreateDate = dto.CreateDate;
            local.From = dto.From;
            local.FromRegNumber = dto.FromRegNumber;
            // new Guid throws on a null or malformed string. By then the first five fields have
            // been written, so local is left partly updated.
            local.Identifier = new Guid(dto.Identifier);
            local.PackageVersion = (global::LANBEREL.Pfr.Repository.Enums.PackageVersion)dto.PackageVersion;
            local.ReceiveDate = dto.ReceiveDate;
            local.RecipientThumbprint = dto.RecipientThumbprint;
            local.RemoteTransferID = dto.RemoteTransferID;
            local.SendDate = dto.SendDate;
            local.Status = (global::LANBEREL.Pfr.DAL.Enums.TransactionStatus)dto.Status;
            local.Subject = dto.Subject;
            local.To = dto.To;
            local.ToRegNumber = dto.ToRegNumber;
            // Like the other enum casts here, this keeps the number even if the local
            // TransactionType defines no member for it.
            local.Type = (global::LANBEREL.Pfr.DAL.Enums.TransactionType)dto.Type;
            local.Warning = dto.Warning;
            local.ZipContentName = dto.ZipContentName;
        }

        /// <summary>
        /// Builds a fresh DTO for each call through MapToDTO.
        /// </summary>
        public TransactionDTO GetDTO(ITransaction local)
        {
            TransactionDTO dto = new TransactionDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }
}
