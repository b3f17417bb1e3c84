/*
 * Maps job posts between IPost and the stored Post row. It keeps the title and translates between
 * the business company identifier and the stored Company association, which is looked up through
 * the data context.
 */
using System;
using System.Linq;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.OrgStructure.DAL.Implementation.Content.Mappers
{
    class PostMapper
    : LinqToSqlMapper<IPost, Post, OrgStructureDataContext>
    {
        public PostMapper(OrgStructureDataContext context) : base(context)
        {
        }

        public override void MapBusinesToStorage(IPost bEntity, Post sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.PostTitle = bEntity.PostTitle;

            // This is null when no company matches, which leaves the post unlinked.
            var company = DataContext.Companies.FirstOrDefault(c => c.Identifier == bEntity.RelatedCompanyIdentifier);
            sEntity.Company = company;
        }

        public override void MapStorageToBusines(Post sEntity, IPost bEntity)
        {
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.PostTitle = sEntity.PostTitle;
            // A post row without a company throws NullReferenceException here.
            bEntity.RelatedCompanyIdentifier = sEntity.Company.Identifier;
        }

        public override IPost MapStorageToBusines(Post sEntity)
        {
            var result = new PostEntity();
            MapStorageToBusines(sEntity, result);
            return result;
        }
    }
}
