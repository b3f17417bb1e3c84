using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Класс мапирования полей DTO и сущности
    /// </summary>
    internal class SignatureDTOMapper
    {
        /// <summary>
        /// Устанавливает свойства DTO объекта значениями локального объекта
        /// </summary>
        public void MapToDTO(ISignature local, SignatureDTO dto)
        {
            dto.CertificateNote = local.CertificateNote;
            // The signature is carried by thumbprint and notes only; no identifier is mapped, so
            // the caller must link it to its document.
            dto.CertificateThumbprint = local.CertificateThumbprint;
            dto.Note = local.Note;
            dto.Type = (LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.SignatureType)local.Type;
            dto.Verified = local.Verified;
        }

        /// <summary>
        /// Устанавливает свойства локального объекта значениями DTO объекта
        /// </summary>
        public void MapFromDTO(ISignature local, SignatureDTO dto)
        {
            // Every field is overwritten, including Verified, so the local verification result
            // becomes the one reported in the DTO.
            local.CertificateNote = dto.CertificateNote;
            local.CertificateThumbprint = dto.CertificateThumbprint;
            local.Note = dto.Note;
            local.Type = (LANBEREL.FSGS.DAL.Enums.SignatureType)dto.Type;
            local.Verified = dto.Verified;
        }

        /// <summary>
        /// Обогащение DTO объекта из локального объекта
        /// </summary>
        public SignatureDTO GetDTO(ISignature local)
        {
            var dto = new SignatureDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }
}
