/*
 * Gives the shared repository base the tax-parameter builder, a blank entity and a lookup by
 * identifier, and filters tax parameters through their owning company. ExecuteQuery can restrict
 * results to one company and to companies whose archive bit is set or clear. Unset query values
 * add no condition, and the set ones combine as AND.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    using System;
    using System.Linq;

    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
    using LANBEREL.Infrastructure.DAL.Repositories;
    using LANBEREL.Repository.DAL.Repositories;
    using LANBEREL.UnitOfWork;

    internal class TaxParamsRepository
        : BaseLTSqlQObjRepository<ITaxParams, TaxParam, ITaxParamsBuilder, InfrastructureDataContext, TaxParamsQuery>,
          ITaxParamsRepository
    {
        public TaxParamsRepository(Func<InfrastructureDataContext, IRepositoryMapper<ITaxParams, TaxParam>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public TaxParamsRepository(
            Func<InfrastructureDataContext, IRepositoryMapper<ITaxParams, TaxParam>> mapperGenerator, 
            InfrastructureDataContext context)
            : base(mapperGenerator, context)
        {
        }

        /// <summary>
        /// Empty, so deleting tax parameters adds no steps of its own.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(ITaxParams entity)
        {
        }

        protected override ITaxParamsBuilder GetBuilder(ITaxParams entity)
        {
            return new TaxParamsBuilder(entity);
        }

        protected override ITaxParams GetNewBusinessEntity()
        {
            return new TaxParamsEntity();
        }

        #region BaseEntityLTSqlQueryObjectRepository

        protected override IQueryable<TaxParam> ExecuteQuery(
            InfrastructureDataContext context, 
            TaxParamsQuery query)
        {
            IQueryable<TaxParam> paramDbs = context.TaxParams.AsQueryable();

            if (query.CompanyIdentifier != null)
            {
                string identifier = query.CompanyIdentifier.Value.ToString();
                // Matches through the Company navigation on its string identifier, exactly and
                // without the case folding used for sessions.
                paramDbs = paramDbs.Where(p => p.Company.Identifier == identifier);
            }

            if (query.ForArchiveCompany != null)
            {                
                // The lowest bit of the company's Flags is read as the archive marker here.
                long archiveFlag = 1L;
                // Since != binds tighter than ==, this is ((Flags & 1) != 0) == ForArchiveCompany.
                // With true, Flags 5 (101) gives 1 and is kept, while Flags 4 gives 0 and is
                // dropped; false keeps the reverse.
                paramDbs = paramDbs.Where(e => (e.Company.Flags & archiveFlag) != 0 == query.ForArchiveCompany.Value);
            }

            return paramDbs;
        }

        #endregion

        #region BaseEntityLTSqlRepository

        protected override TaxParam Find(ITaxParams bEntity)
        {
            // The identifier is compared in its string form; FirstOrDefault returns null when no
            // tax-parameter row matches.
            string identifier = bEntity.Identifier.ToString();
            return this.Table.FirstOrDefault(e => e.Identifier == identifier);
        }

        #endregion
    }
}
