/*
 * Maps contractor groups between business entities and Edo_Contractors_Group rows by supplying the
 * overrides of the generic base repository. Groups are matched by their identifier as text.
 * Deleting a group queues nothing extra, and entities are returned exactly as the base prepares
 * them. ExecuteQuery filters by identifier and exact group name, orders by identifier or group
 * name, and pages with the same skip and take rules as the contracting party query.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Implementation.Repositories
{
    internal class ContractorsGroupRepository : BaseLTSqlQObjRepository<IContractorGroup, Edo_Contractors_Group, IContractorsGroupBuilder, EdoDataContext, ContractorGroupQueryParam>, IContractorsGroupRepository
    {
        #region .ctor
        public ContractorsGroupRepository(Func<EdoDataContext, UnitOfWork.IRepositoryMapper<IContractorGroup, Edo_Contractors_Group>> mapperGenerator)
            : base(mapperGenerator) 
        {
        }
        public ContractorsGroupRepository(Func<EdoDataContext, UnitOfWork.IRepositoryMapper<IContractorGroup, Edo_Contractors_Group>> mapperGenerator, EdoDataContext context) 
            : base(mapperGenerator, context) 
        {
        }
        #endregion

        protected override IContractorGroup GetNewBusinessEntity()
        {
            return new ContractorGroupEntity();
        }

        protected override IContractorsGroupBuilder GetBuilder(IContractorGroup entity)
        {
            return new ContractorsGroupBuilder(entity);
        }

        /// <summary>
        /// No dependent rows are queued here when a group is deleted.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IContractorGroup entity)
        {
        }

        /// <summary>
        /// Defers entirely to the base, so returned groups get no extra setup.
        /// </summary>
        protected override IContractorGroup ConfigureBeforeReturn(IContractorGroup bEntity)
        {
            return base.ConfigureBeforeReturn(bEntity);
        }

        protected override Edo_Contractors_Group Find(IContractorGroup bEntity)
        {
            string identifier = bEntity.Identifier.ToString();
            // Returns null when no row carries the identifier.
            return this.Table.FirstOrDefault(e => e.Identifier == identifier);
        }

        protected override IQueryable<Edo_Contractors_Group> ExecuteQuery(EdoDataContext context, ContractorGroupQueryParam query)
        {
            IQueryable<Edo_Contractors_Group> resultQuery = context.Edo_Contractors_Groups.AsQueryable();

            // Identifier is text here, so a whitespace-only value skips the filter.
            if (!query.Identifier.IsNullEmptyOrWhiteSpace()) 
            {
                resultQuery = resultQuery.Where(c => c.Identifier == query.Identifier.ToString());
            }

            if (!query.GroupName.IsNullEmptyOrWhiteSpace())
            {
                // The whole group name must match, unlike the substring name search for parties.
                resultQuery = resultQuery.Where(c => c.GroupName == query.GroupName);
            }

            // Identifier ordering fixes the page order unless OrderByGroupName asks for ascending
            // or descending name order.
            var ordedQuery = resultQuery.OrderBy(x => x.Identifier);
            if (query.OrderByGroupName.HasValue)
            {
                ordedQuery = query.OrderByGroupName.Value == LANBEREL.Repository.Enums.OrderBy.Asc
                            ? ordedQuery.OrderBy(x => x.GroupName)
                            : ordedQuery.OrderByDescending(x => x.GroupName);
            }

            // Skip applies only for positive values; SkipCount 5 with TakeCount 5 yields the 6th
            // to 10th groups.
            var resultquery =
                (query.SkipCount.HasValue && query.SkipCount.Value > 0
                        ? ordedQuery.Skip(query.SkipCount.Value)
                        : ordedQuery);

            // указать Take после всех параметров запроса.
            if (query.TakeCount.HasValue && query.TakeCount.Value >= 0)
            {
                // TakeCount 0 gives an empty in-memory query; a missing or negative TakeCount
                // means no limit.
                resultquery = query.TakeCount.Value == 0
                             ? Enumerable.Empty<Edo_Contractors_Group>().AsQueryable()
                             : resultquery.Take(query.TakeCount.Value);
            }

            return resultquery;
        }
    }
}
