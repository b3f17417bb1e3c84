/*
 * Adds, removes and lists company groups through the context of the current LinqToSqlUnitOfWork.
 * Add and Remove only queue an insert or a delete, and nothing reaches the database until that
 * unit of work submits. GetAll maps every stored group with CompanyGroupMapper into business
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Implimentation.Mappers;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    internal class CompanyGroupsRepository : ICompanyGroupsRepository
    {
        public void Add(ICompanyGroup companyGroup)
        {
            // Any identifier on the input is ignored; each added group gets a new Guid string.
            var storageItem = new CompaniesGroup()
                {                 
                    GroupName = companyGroup.GroupName,
                    Identifier = Guid.NewGuid().ToString()
                };

            this.DataContext.CompaniesGroups.InsertOnSubmit(storageItem);
        }

        public void Remove(ICompanyGroup companyGroup)
        {
            var companyGroupIndentifier = companyGroup.Identifier.ToString();

            var existingCompanyGroup = this.DataContext.CompaniesGroups.FirstOrDefault(e => e.Identifier == companyGroupIndentifier);
            // A group with no matching identifier is left alone, so a second Remove for the same
            // group does nothing.
            if (existingCompanyGroup != null)
            {
                this.DataContext.CompaniesGroups.DeleteOnSubmit(existingCompanyGroup);
            }
        }

        public IEnumerable<ICompanyGroup> GetAll()
        {
            var mapper = new CompanyGroupMapper(DataContext);

            return this.DataContext.CompaniesGroups
                .Select(g => mapper.MapStorageToBusines(g))
                .ToList();
        }

        /// <summary>
        /// Requires a current unit of work, and the cast expects it to be a LinqToSqlUnitOfWork
        /// over InfrastructureDataContext.
        /// </summary>
        private InfrastructureDataContext DataContext
        {
            get
            {
                var uow = (LinqToSqlUnitOfWork<InfrastructureDataContext>)LinqToSqlUnitOfWork<InfrastructureDataContext>.Current;

                return uow.Context;
            }
        }
    }
}
