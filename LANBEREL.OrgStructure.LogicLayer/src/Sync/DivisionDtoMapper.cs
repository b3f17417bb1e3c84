/*
 * Copies a division's title, e-mail, manager, phone number and identifier between the local entity
 * and the sync service DTO in both directions, converting the identifier between Guid and string.
 */
using System;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService;

namespace LANBEREL.OrgStructure.LogicLayer.Sync
{
    internal class DivisionDtoMapper
    {
        public void MapFromDto(IDivision division, DivisionDto dto)
        {
            division.DivisionTitle = dto.DivisionTitle;
            division.Email = dto.Email;
            // The Guid constructor throws on a null or malformed identifier string, so one bad DTO
            // aborts the mapping.
            division.Identifier = new Guid(dto.Identifier);
            division.Manager = dto.Manager;
            division.PhoneNumber = dto.PhoneNumber;
        }

        public DivisionDto GetDto(IDivision division)
        {
            return new DivisionDto
            {
                DivisionTitle = division.DivisionTitle,
                PhoneNumber = division.PhoneNumber,
                Manager = division.Manager,
                Identifier = division.Identifier.ToString(),
                Email = division.Email
            };
            
        }
    }
}
