using System;
using System.Linq;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.Repositories
{
    #region DivisionRepository

    /// <summary>
    /// Репозиторий подразделений.
    /// </summary>
    internal class DivisionRepository : BaseEFQObjRepository<IDivision, OS_Division, IDivisionBuilder,
            OrgStructureDBEntities, DivisionQueryParam>, IDivisionRepository
    {
        #region constructor/destructor

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="mapperGenerator">
        /// Делегат, принимающий на вход исходный контекст ООП объекта и отдающий на выходе Маппер Бизнес-Сущности
        /// для текущего репозитория.
        /// <remarks>
        /// Для ленивой генерации используется делегат, чтобы дать возможность настраивать мапперы с использованием
        /// уже существующих объектов. Например, из DAL Репозитория.
        /// </remarks>
        /// </param>
        public DivisionRepository(Func<OrgStructureDBEntities, IRepositoryMapper<IDivision, OS_Division>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="mapperGenerator">
        /// Делегат, принимающий на вход исходный контекст ООП объекта и отдающий на выходе Маппер Бизнес-Сущности
        /// для текущего репозитория.
        /// <remarks>
        /// Для ленивой генерации используется делегат, чтобы дать возможность настраивать мапперы с использованием
        /// уже существующих объектов. Например, из DAL Репозитория.
        /// </remarks>
        /// </param>
        /// <param name="context">Контекст.</param>
        public DivisionRepository(Func<OrgStructureDBEntities, IRepositoryMapper<IDivision, OS_Division>> mapperGenerator,
            OrgStructureDBEntities context) : base(mapperGenerator, context)
        {
        }

        #endregion

        #region overrides of BaseEFRepository<...>

        /// <summary>
        /// <see cref="BaseEFRepository{TBusinessEntity,TDataEntity,TBuilder,TContext}.Remove"/>.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IDivision entity)
        {
        }

        /// <summary>
        /// <see cref="BaseEFRepository{TBusinessEntity,TDataEntity,TBuilder,TContext}.GetBuilder"/>.
        /// </summary>
        protected override IDivisionBuilder GetBuilder(IDivision entity)
        {
            return new DivisionBuilder(entity);
        }

        /// <summary>
        /// <see cref="BaseEFRepository{TBusinessEntity,TDataEntity,TBuilder,TContext}.GetNewBusinessEntity"/>.
        /// </summary>
        protected override IDivision GetNewBusinessEntity()
        {
            return new DivisionEntity();
        }

        #endregion
        
        #region overrides of BaseEQObjRepository<IDivision,OS_Division,IDivisionBuilder,OrgStructureDBEntities,DivisionQueryParam>

        /// <summary>
        /// <see cref="BaseEQObjRepository{TBusinessEntity,TDataEntity,TBuilder,TContext,TQueryParams}.ExecuteQuery"/>.
        /// </summary>
        protected override IQueryable<OS_Division> ExecuteQuery(OrgStructureDBEntities context,
            DivisionQueryParam query)
        {
            // Filters are added one after another to one query and all of them apply together; a
            // filter left unset adds no condition.
            var dataEntityQueryObj = context.OS_Division.AsQueryable();

            if (query.ForCompany.IsNotNull())
            {
                // The identifier is turned into a string in a local first, because the query
                // compares it with a string column and the provider cannot translate a ToString
                // call inside the predicate.
                string forCompanyIdentifier = query.ForCompany.Identifier.ToString();
            
                dataEntityQueryObj =
                    dataEntityQueryObj.Where(d => d.Company.Identifier == forCompanyIdentifier);
            }

            // A title that is null, empty or only whitespace adds no filter; any other title must
            // match exactly.
            if (!query.DivisionTitle.IsNullEmptyOrWhiteSpace())
                dataEntityQueryObj =
                    dataEntityQueryObj.Where(d => d.DivisionTitle == query.DivisionTitle);

            if (!query.Email.IsNullEmptyOrWhiteSpace())
                dataEntityQueryObj =
                    dataEntityQueryObj.Where(d => d.Email == query.Email);

            if (!query.Manager.IsNullEmptyOrWhiteSpace())
                dataEntityQueryObj =
                    dataEntityQueryObj.Where(d => d.Manager == query.Manager);

            // Unlike the text filters above, a whitespace-only identifier still filters here, and
            // it matches only records with that exact identifier.
            if (!string.IsNullOrEmpty(query.Identifier))
            {
                dataEntityQueryObj =
                    dataEntityQueryObj.Where(d => d.Identifier == query.Identifier);
            }

            // A skip count that is absent, zero or negative skips nothing; for example, 10 drops
            // the first ten records.
            var queryObj = query.SkipCount.HasValue && query.SkipCount.Value > 0
                               ? dataEntityQueryObj.OrderBy(d => d.Identifier).Skip(query.SkipCount.Value)
                               : dataEntityQueryObj;

            if (query.TakeCount.HasValue)
            {
                // A negative take count means no limit, so the query is returned with only the
                // skip applied.
                if (query.TakeCount.Value < 0)
                {
                    return queryObj;
                }

                // A take count of zero yields an empty in-memory query and never goes to the
                // database; for example, skip 10 and take 5 return records 11 to 15.
                queryObj = query.TakeCount.Value == 0
                    ? Enumerable.Empty<OS_Division>().AsQueryable()
                    : queryObj.Take(query.TakeCount.Value);
            }

            return queryObj;
        }
        

        /// <summary>
        /// <see cref="BaseEQObjRepository{TBusinessEntity, TDataEntity, TBuilder, TContext, TQueryParams}.Find(TBusinessEntity)"/>.
        /// </summary>
        protected override OS_Division Find(IDivision bEntity)
        {
            // The business identifier is compared as a string, and the first match or null is
            // returned when no record has it.
            string identifier = bEntity.Identifier.ToString();

            return Table.FirstOrDefault(e => e.Identifier == identifier);
        }
        

        #endregion
    }

    #endregion
}
