/*
 * Serves ordered statements from the demo database by turning a DocumentQueryParam into an Entity
 * Framework query over Egrul_OrderedStatements. ExecuteQuery adds one Where clause for each filter
 * that is filled in, sorts the result, then pages it with Skip and Take. The other overrides tell
 * the base repository how to create, find and build entities. Row mapping comes from the mapper
 * factory passed to the constructors.
 */
using System;
using System.Linq;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.Services.DAL.ImplementationDemo.Mappers;
using LANBEREL.Services.DAL.EGRUL;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.DAL.EGRUL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.DAL.ImplementationDemo.Repositories
{
	internal class OrderedStatementRepositoryDemo :
		BaseEFQObjRepository<IOrderedStatement, Egrul_OrderedStatements, IOrderedStatementBuilder, ContractorsCheckDemoDBEntities, DocumentQueryParam>,
	IOrderedStatementRepository
	{
		#region Constructors

		public OrderedStatementRepositoryDemo(Func<ContractorsCheckDemoDBEntities, IRepositoryMapper<IOrderedStatement, Egrul_OrderedStatements>> mapperGenerator) : base(mapperGenerator)
		{
		}

		public OrderedStatementRepositoryDemo(Func<ContractorsCheckDemoDBEntities, IRepositoryMapper<IOrderedStatement, Egrul_OrderedStatements>> mapperGenerator, ContractorsCheckDemoDBEntities context) : base(mapperGenerator, context)
		{
		}

		#endregion Constructors

		#region Overrides

		protected override void AdditionalActionsWhenDeleting(IOrderedStatement entity)
		{
		}

		protected override IOrderedStatementBuilder GetBuilder(IOrderedStatement entity)
		{
			return new OrderedStatementBuilder(entity);
		}

		protected override IOrderedStatement GetNewBusinessEntity()
		{
			return new OrderedStatementEntity();
		}

		protected override Egrul_OrderedStatements Find(IOrderedStatement bEntity)
		{
			string key = bEntity.Identifier.ToString();

			// Matches on the Guid's string form and returns null when no row has it.
			return Table.FirstOrDefault(e => e.Identifier == key);
		}

		protected override IQueryable<Egrul_OrderedStatements> ExecuteQuery(ContractorsCheckDemoDBEntities context, DocumentQueryParam query)
		{
			var currentQuery = context.Egrul_OrderedStatements.AsQueryable();

			// Both date bounds are inclusive, so a FromDate equal to a row's CreationDate keeps
			// that row.
			if (query.FromDate.HasValue)
			{
				currentQuery = currentQuery.Where(c => c.CreationDate >= query.FromDate.Value);
			}

			if (query.ToDate.HasValue)
			{
				currentQuery = currentQuery.Where(c => c.CreationDate <= query.ToDate.Value);
			}

			if (!query.Inn.IsNullEmptyOrWhiteSpace())
			{
				// INN matches as a substring, while OGRN further down must match exactly.
				currentQuery = currentQuery.Where(c => c.Inn.Contains(query.Inn));
			}

			if (!query.Name.IsNullEmptyOrWhiteSpace())
			{
				// Lower-casing both the search text and CompanyName makes the name filter a
				// case-insensitive substring match.
				string name = query.Name.ToLower();

				currentQuery = currentQuery.Where(d => d.CompanyName.ToLower().Contains(name));
			}

			if (query.WithoutContractor.HasValue)
			{
				// True keeps only statements without a contractor, and false keeps only those with
				// one.
				currentQuery = currentQuery.Where(c => (c.Edo_ContractingParty == null) == query.WithoutContractor.Value);
			}

			if (query.ContractorIdentifier.HasValue)
			{
				string identifier = query.ContractorIdentifier.ToString();

				currentQuery = currentQuery.Where(c => c.Edo_ContractingParty.Identifier == identifier);
			}

			if (!query.Ogrn.IsNullEmptyOrWhiteSpace())
			{
				currentQuery = currentQuery.Where(c => c.Ogrn == query.Ogrn);
			}

			if (query.Identifier.HasValue)
			{
				string identifier = query.Identifier.Value.ToString();

				currentQuery = currentQuery.Where(c => c.Identifier == identifier);
			}

			// Ordering by Identifier gives Skip the sorted sequence that LINQ to Entities
			// requires. A requested creation-date sort is applied with OrderBy rather than ThenBy,
			// so it starts a new ordering.
			var orderedQuery = currentQuery.OrderBy(x => x.Identifier);

			if (query.OrderByCreationDate.HasValue)
			{
				orderedQuery = query.OrderByCreationDate.Value == OrderBy.Asc ? orderedQuery.OrderBy(x => x.CreationDate)
															: orderedQuery.OrderByDescending(x => x.CreationDate);
			}

			// Skip applies only for a positive count; for example, with SkipCount 20 and TakeCount
			// 10 the result holds the 21st to 30th rows of the ordering.
			var skippedQuery = (query.SkipCount.HasValue && query.SkipCount.Value > 0) ? orderedQuery.Skip(query.SkipCount.Value)
																					   : orderedQuery;

			IQueryable<Egrul_OrderedStatements> result = skippedQuery;

			if (query.TakeCount.HasValue)
			{
				// A negative TakeCount leaves the result unlimited, and zero replaces the whole
				// query with an empty in-memory queryable.
				if (query.TakeCount.Value >= 0)
				{
					result = query.TakeCount.Value == 0 ? Enumerable.Empty<Egrul_OrderedStatements>().AsQueryable()
															: result.Take(query.TakeCount.Value);
				}
			}

			return result;
		}
		#endregion Overrides
	}
}
