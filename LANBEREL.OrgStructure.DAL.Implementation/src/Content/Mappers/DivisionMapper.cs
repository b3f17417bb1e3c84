/*
 * Maps divisions between the business IDivision and the stored Division row. The owning company is
 * resolved through the data context supplied by the base mapper. The business side holds only the
 * company identifier, while storage holds the Company association. The one-argument read creates a
 * DivisionEntity and fills it through the two-argument overload.
 */
using System;
using System.Linq;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.OrgStructure.DAL.Implementation.Content.Mappers
{
    class DivisionMapper
        : LinqToSqlMapper<IDivision, Division, OrgStructureDataContext>
    {
        public DivisionMapper(OrgStructureDataContext context) : base(context)
        {
        }

        public override void MapBusinesToStorage(IDivision bEntity, Division sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.DivisionTitle = bEntity.DivisionTitle;
            sEntity.Email = bEntity.Email;
            sEntity.Manager = bEntity.Manager;
            sEntity.PhoneNumber = bEntity.PhoneNumber;
            // This runs a lookup in Companies on every mapping. FirstOrDefault yields null when no
            // company has that identifier, which leaves the division with no company.
            var company = DataContext.Companies.FirstOrDefault(c => c.Identifier == bEntity.RelatedCompanyIdentifier);
            sEntity.Company = company;
        }

        public override void MapStorageToBusines(Division sEntity, IDivision bEntity)
        {
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.DivisionTitle = sEntity.DivisionTitle;
            bEntity.Email = sEntity.Email;
            bEntity.Manager = sEntity.Manager;
            bEntity.PhoneNumber = sEntity.PhoneNumber;
            // The Company association must be set. A division row without a company throws
            // NullReferenceException here.
            bEntity.RelatedCompanyIdentifier = sEntity.Company.Identifier;
        }

        public override IDivision MapStorageToBusines(Division sEntity)
        {
            var result = new DivisionEntity();
            MapStorageToBusines(sEntity, result);
            return result;
        }
    }
}
