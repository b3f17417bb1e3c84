/*
 * Reads and stores divisions on top of BaseLTSqlQObjRepository, whose protected members these
 * overrides fill in. ExecuteQuery turns a DivisionQueryParam into a filtered, paged IQueryable
 * over the data context's Divisions. Find locates the stored row for a business entity by its
 * identifier. GetBuilder and GetNewBusinessEntity supply the builder and the empty entity for
 * IDivision objects. Conversion between IDivision and the Division row is done by the mapper that
 * the given generator creates from a data context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.OrgStructure.DAL.Implementation.Repositories
{
    internal class DivisionRepository :
        BaseLTSqlQObjRepository<IDivision, Division, IDivisionBuilder, OrgStructureDataContext, DivisionQueryParam>, 
        IDivisionRepository
    {
        #region Constructors

        /// <summary>
        /// The generator receives a data context and returns the mapper for that context; the
        /// second overload also passes an existing context to the base.
        /// </summary>
        public DivisionRepository(Func<OrgStructureDataContext, IRepositoryMapper<IDivision, Division>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public DivisionRepository(Func<OrgStructureDataContext, IRepositoryMapper<IDivision, Division>> mapperGenerator,
                                          OrgStructureDataContext context)
            : base(mapperGenerator, context)
        {
        }

        #endregion

        #region Overrided Methods

        /// <summary>
        /// Deleting a division needs no extra work here, so the override is left empty.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IDivision entity)
        {
        }

        protected override IDivisionBuilder GetBuilder(IDivision entity)
        {
            return new DivisionBuilder(entity);
        }

        protected override IDivision GetNewBusinessEntity()
        {
            return new DivisionEntity();
        }

        /// <summary>
        /// Every filter is optional and the filters that are set are combined with AND; paging is
        /// applied after all filters.
        /// </summary>
        protected override IQueryable<Division> ExecuteQuery(OrgStructureDataContext context, DivisionQueryParam query)
        {
            IQueryable<Division> items = context.Divisions.AsQueryable();

            // The company's identifier is compared in its string form, because the stored
            // Company.Identifier is a string.
            if (query.ForCompany.IsNotNull())
            {
                items = from d in items
                        where d.Company.Identifier == query.ForCompany.Identifier.ToString()
                        select d;
            }

            // Titles, emails and managers that are null, empty or only whitespace do not filter,
            // but the identifier check below skips only null or empty values, so an identifier of
            // spaces still filters.
            if (!query.DivisionTitle.IsNullEmptyOrWhiteSpace())
            {
                items = from d in items
                        where d.DivisionTitle == query.DivisionTitle
                        select d;
            }

            if (!query.Email.IsNullEmptyOrWhiteSpace())
            {
                items = from d in items
                        where d.Email == query.Email
                        select d;
            }

            if (!query.Manager.IsNullEmptyOrWhiteSpace())
            {
                items = from d in items
                        where d.Manager == query.Manager
                        select d;
            }

            if (!string.IsNullOrEmpty(query.Identifier))
            {
                items = from d in items
                        where d.Identifier == query.Identifier
                        select d;
            }

            // Skip is used only for a positive count; null or 0 leaves the sequence as it is.
            IQueryable<Division> itemsWithSkip = query.SkipCount.HasValue && query.SkipCount > 0
                                                     ? items.Skip(query.SkipCount.Value)
                                                     : items;

            IQueryable<Division> itemsWithTake = itemsWithSkip;
            // Null or negative TakeCount means no limit. A TakeCount of 0 returns an empty
            // in-memory queryable instead of Take(0). For example, SkipCount 20 and TakeCount 10
            // give items 21 to 30 of the filtered sequence. No OrderBy is applied, so which rows
            // these are depends on the order the source returns them in.
            if (query.TakeCount.HasValue && query.TakeCount >= 0)
            {
                itemsWithTake = query.TakeCount == 0
                                    ? new List<Division>().AsQueryable()
                                    : itemsWithSkip.Take(query.TakeCount.Value);
            }

            return itemsWithTake;
        }

        /// <summary>
        /// Finds the row by comparing the identifier's string form with the stored one;
        /// FirstOrDefault yields null when no row matches.
        /// </summary>
        protected override Division Find(IDivision bEntity)
        {
            string id = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == id);
        }
        #endregion
    }
}
