/*
 * Copies signature check data (certificate thumbprint, check date, result, reason and type)
 * between a local signature entity and the sync service's signature DTO. GetDTO creates a DTO via
 * MapToDTO, and MapFromDTO writes onto an existing entity. The constructor stores a function from
 * a string to an X509 certificate in a protected field.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.DAL.Entities;
using EdoSyncProxy = LANBEREL.EdoSyncServiceProxy.EdoSyncService;

namespace LANBEREL.Edo.LogicLayer.Synchronization {
	class SignatureDTOMapper {
		protected Func<string, X509Certificate2> _getCertFunc;
		public SignatureDTOMapper( Func<string, X509Certificate2> getCertFunc) {
			this._getCertFunc = getCertFunc;
		}
		public void MapToDTO(ISignature local, EdoSyncProxy.SignatureDTO dto) {
			dto.CertificateThumbprint = local.CertificateThumbprint;
			dto.CheckDate = local.CheckDate;
			dto.IsCorrect = local.IsCorrect;
			dto.Name = local.Name;
			dto.ReasonIncorrect = local.ReasonIncorrect;
			// The signature type goes over the wire as a byte and is cast back to SignatureType in
			// MapFromDTO.
			dto.Type = (byte)local.Type;
		}
		public void MapFromDTO(ISignature local, EdoSyncProxy.SignatureDTO dto) {
			local.CertificateThumbprint = dto.CertificateThumbprint;
			local.CheckDate = dto.CheckDate;
			local.IsCorrect = dto.IsCorrect;
			local.Name = dto.Name;
			local.ReasonIncorrect = dto.ReasonIncorrect;
			local.Type = (global::LANBEREL.Edo.DAL.Enums.SignatureType)dto.Type;
		}
		public EdoSyncProxy.SignatureDTO GetDTO(ISignature local) {
			EdoSyncProxy.SignatureDTO dto = new EdoSyncProxy.SignatureDTO();
			this.MapToDTO(local, dto);
			return dto;
		}
	}
}
