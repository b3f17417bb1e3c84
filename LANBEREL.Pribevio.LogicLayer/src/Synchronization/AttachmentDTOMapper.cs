/*
 * Copies an attachment's identifier and file name between the local entity and its sync DTO in
 * both directions; GetDTO builds a fresh DTO through MapToDTO.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
	internal class AttachmentDTOMapper
	{
		public void MapToDTO(IAttachment local, AttachmentDTO dto)
		{
			dto.Identifier = local.Identifier.ToString();
			dto.FileName = local.Name;
		}

		public void MapFromDTO(IAttachment local, AttachmentDTO dto)
		{
			// new Guid throws on a null or malformed identifier, so a bad DTO stops the mapping
			// before the name is copied.
			local.Identifier = new Guid(dto.Identifier);
			local.Name = dto.FileName;
		}

		public AttachmentDTO GetDTO(IAttachment local)
		{
			var retVal = new AttachmentDTO();
			MapToDTO(local, retVal);
			return retVal;
		}
	}
}
