/*
 * Maps company records between the ICompany business interface and the Company data row on an
 * AdminDataContext. It fills in the hooks the base repository declares: a builder per entity, a
 * blank entity to start from, an empty delete hook, and lookup of a stored row by identifier.
 */
using System;
using System.Linq;
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Admin.DAL.Repositories;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Admin.DAL.Implementation.Repositories
{
    using LANBEREL.Admin.DAL.Implementation.Content.DataContext;

    using LANBEREL.Repository.DAL.Repositories;
    using LANBEREL.Infrastructure.DAL;

    public class CompanyRepository
        : BaseLTSqlRepository<ICompany, Company, ICompanyBuilder, AdminDataContext>, ICompanyRepository
    {
        public CompanyRepository(Func<AdminDataContext, IRepositoryMapper<ICompany, Company>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public CompanyRepository(Func<AdminDataContext, IRepositoryMapper<ICompany, Company>> mapperGenerator, AdminDataContext context)
            : base(mapperGenerator, context)
        {
        }
                
        /// <summary>
        /// Companies need no extra work on delete, so this hook is left empty.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(LANBEREL.Admin.DAL.Entities.ICompany entity)
        {
        }

        protected override ICompanyBuilder GetBuilder(LANBEREL.Admin.DAL.Entities.ICompany entity)
        {
            return new CompanyBuilder(entity);
        }

        protected override ICompany GetNewBusinessEntity()
        {
            return new CompanyEntity(string.Empty);
        }

        protected override Company Find(LANBEREL.Admin.DAL.Entities.ICompany bEntity)
        {
            string key = bEntity.Identifier.ToString();
            // Rows are matched on the string form of the identifier, so the stored Identifier must
            // equal exactly what ToString produces; with no match the default value is returned.
            return Table.FirstOrDefault(e => e.Identifier == key);
        }
    }
}
