/*
 * Copies signature data between ISignature and SignatureDTO, casting the signer role by number and
 * sending the Guid identifier as text. GetDTO wraps MapToDTO around a new DTO.
 */
using System;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.PfrSyncServiceProxy.PfrSyncService;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    internal class SignatureDTOMapper
    {
        public void MapToDTO(ISignature local, SignatureDTO dto)
        {
            dto.CertThumbprint = local.CertThumbprint;
            dto.Identifier = local.Identifier.ToString();
            dto.Name = local.Name;
            dto.Type = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.SignerRole)local.Type;
            dto.Verified = local.Verified;
        }

        public void MapFromDTO(ISignature local, SignatureDTO dto)
        {
            local.CertThumbprint = dto.CertThumbprint;
            // A null or non-Guid Identifier throws here, after CertThumbprint is overwritten and
            // before Name, Type and Verified are set.
            local.Identifier = new Guid(dto.Identifier);
            local.Name = dto.Name;
            local.Type = (global::LANBEREL.Pfr.Repository.Enums.SignerRole)dto.Type;
            local.Verified = dto.Verified;
        }

        public SignatureDTO GetDTO(ISignature local)
        {
            SignatureDTO dto = new SignatureDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }
}
