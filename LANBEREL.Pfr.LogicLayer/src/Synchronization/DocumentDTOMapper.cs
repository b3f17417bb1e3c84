/*
 * Copies document metadata field by field between IDocument and DocumentDTO, and GetDTO builds a
 * fresh DTO through MapToDTO. Enum fields are cast by their underlying number between the local
 * enum types and the DTO's, so both enum sets must keep matching values. The Guid identifier
 * travels as its string form.
 */
using System;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.PfrSyncServiceProxy.PfrSyncService;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    internal class DocumentDTOMapper
    {
        public void MapToDTO(IDocument local, DocumentDTO dto)
        {
            dto.ContentType = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.ContentType)local.ContentType;
            dto.CreationDate = local.CreationDate;
            dto.DocumentType = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.PFRDocumentType)local.DocumentType;
            dto.ExchangeDocType = (global::LANBEREL.PfrSyncServiceProxy.PfrSyncService.DocumentType)local.ExchangeDocType;
            dto.FileName = local.FileName;
            // Guid.ToString gives the hyphenated 36-character form, which new Guid parses back in
            // MapFromDTO.
            dto.Identifier = local.Identifier.ToString();
            dto.InPackageID = local.InPackageID;
            dto.Version = local.Version;
            dto.Viewed = local.Viewed;
            dto.Theme = local.Theme;
        }

        public void MapFromDTO(IDocument local, DocumentDTO dto)
        {
            local.ContentType = (global::LANBEREL.Pfr.Repository.Enums.ContentType)dto.ContentType;
            local.CreationDate = dto.CreationDate;
            local.DocumentType = (global::LANBEREL.Pfr.Repository.Enums.PFRDocumentType)dto.DocumentType;
            local.ExchangeDocType = (global::LANBEREL.Pfr.Repository.Enums.DocumentType)dto.ExchangeDocType;
            local.FileName = dto.FileName;
            // Throws FormatException for a string that is not a Guid and ArgumentNullException for
            // null. ContentType through FileName are already overwritten by then, so local is left
            // partly updated.
            local.Identifier = new Guid(dto.Identifier);
            local.InPackageID = dto.InPackageID;
            local.Version = dto.Version;
            local.Viewed = dto.Viewed;
            local.Theme = dto.Theme;
        }

        public DocumentDTO GetDTO(IDocument local)
        {
            DocumentDTO dto = new DocumentDTO();
            MapToDTO(local, dto);
            return dto;
        }
    }
}
