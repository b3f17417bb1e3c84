/*
 * Copies a post's identifier and title between the local entity and the sync DTO, turning the Guid
 * into a string and back.
 */
using System;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService;

namespace LANBEREL.OrgStructure.LogicLayer.Sync
{
    internal class PostDtoMapper
    {
        public void MapFromDto(IPost post, PostDto dto)
        {
            // Throws if the DTO identifier is not a valid Guid string.
            post.Identifier = new Guid(dto.Identifier);
            post.PostTitle = dto.PostTitle;
        }

        public PostDto GetDto(IPost post)
        {
            return new PostDto
            {
                Identifier = post.Identifier.ToString(),
                PostTitle = post.PostTitle
            };
        }
    }
}
