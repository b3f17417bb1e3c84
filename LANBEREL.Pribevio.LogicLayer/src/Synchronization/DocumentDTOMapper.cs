/*
 * Copies a document's metadata between the local entity and its sync DTO in both directions, and
 * GetDTO wraps MapToDTO to build a new DTO. Identifiers travel as Guid strings, and the enums are
 * converted by casting.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
	internal class DocumentDTOMapper
	{
		public DocumentDTOMapper() { }

		public void MapToDTO(IDocument local, DocumentDTO dto)
		{
			dto.CheckState = local.CheckState;
			dto.CreationDate = local.CreationDate;
			dto.FileName = local.FileName;
			dto.Identifier = local.Identifier.ToString();
            // The period enum is cast to the proxy's type by its numeric value, so both enums must
            // keep matching numbers; null stays null.
            dto.Quart = (PribevioSyncServiceProxy.PribevioSyncService.PribevioReportingPeriodType?)local.Quart;
			dto.Type = local.Type;
			dto.Version = local.Version;
			dto.Viewed = local.Viewed;
			dto.Year = local.Year;
			// The form type travels as its integer code, and MapFromDTO casts it back, so an
			// unknown code yields an unnamed FormType value rather than an error.
			dto.FormCode = (int?)local.FormType;
			dto.UserLogin = local.UserLogin;
            dto.CorrectionNumber = local.CorrectionNumber;
		}

		public void MapFromDTO(IDocument local, DocumentDTO dto)
		{
			local.CheckState = dto.CheckState;
			local.CreationDate = dto.CreationDate;
			local.FileName = dto.FileName;
			local.Identifier = new Guid(dto.Identifier);
			local.Quart = (Pribevio.DAL.Enums.PribevioReportingPeriodType?)dto.Quart;
			local.Type = dto.Type;
			local.Version = dto.Version;
			local.Viewed = dto.Viewed;
			local.Year = dto.Year;
			local.FormType = (Repository.Enums.FormType?)dto.FormCode;
			local.CorrectionNumber = dto.CorrectionNumber;
            local.UserLogin = dto.UserLogin;
		}

		public DocumentDTO GetDTO(IDocument local)
		{
			var retVal = new DocumentDTO();
			MapToDTO(local, retVal);
			return retVal;
		}
	}
}
