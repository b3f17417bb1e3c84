/*
 * Copies a signature's certificate note, thumbprint, note, verification flag and identifier
 * between the local entity and its sync DTO in both directions; GetDTO creates a new DTO and fills
 * it through MapToDTO.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
    internal class SignatureDTOMapper
	{
		public void MapToDTO(ISignature local, SignatureDTO dto)
		{
			dto.CertificateNote = local.CertificateNote;
			dto.CertThumbprint = local.CertThumbprint;
			dto.Identifier = local.Identifier.ToString();
			dto.Note = local.Note;
			dto.Verified = local.Verified;
		}

		public void MapFromDTO(ISignature local, SignatureDTO dto)
		{
			local.CertificateNote = dto.CertificateNote;
			local.CertThumbprint = dto.CertThumbprint;
			// A malformed identifier throws here, after the certificate fields have already been
			// written to the entity.
			local.Identifier = new Guid(dto.Identifier);
			local.Note = dto.Note;
			local.Verified = dto.Verified;
		}

		public SignatureDTO GetDTO(ISignature local)
		{
			var retVal = new SignatureDTO();
			MapToDTO(local, retVal);
			return retVal;
		}
	}
}
