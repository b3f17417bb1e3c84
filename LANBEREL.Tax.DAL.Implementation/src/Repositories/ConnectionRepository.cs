/*
 * Provides data access for tax connections through a LINQ to SQL context: read queries that return
 * identifiers or info objects, a raw SQL update of one column, and cleanup of dependent rows when
 * a connection is deleted. Most reads go through ExecuteQuery, which stacks the optional filters
 * of a ConnectionQueryParam onto one IQueryable. Find, GetBuilder and GetNewBusinessEntity give
 * the base repository lookup by identifier string, a builder and a fresh entity.
 * AdditionalActionsWhenDeleting only queues deletions, and the database changes when the context
 * submits them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;

namespace LANBEREL.Tax.DAL.Implementation.Repositories
{
	internal class ConnectionRepository : BaseLTSqlQObjRepository<IConnection, Connection, IConnectionBuilder, TaxDataContext, ConnectionQueryParam>, IConnectionRepository
	{
		/// <summary>
		/// Set by three of the four constructors; the constructor taking only a mapper generator
		/// and a context leaves it null.
		/// </summary>
		private readonly IApplicationDataState _appState;

		public ConnectionRepository(Func<TaxDataContext, LANBEREL.UnitOfWork.IRepositoryMapper<IConnection, Connection>> mapperGenerator, IApplicationDataState appState) : base(mapperGenerator)
		{
			_appState = appState;
		}

		public ConnectionRepository(Func<TaxDataContext, LANBEREL.UnitOfWork.IRepositoryMapper<IConnection, Connection>> mapperGenerator, TaxDataContext context) : base(mapperGenerator, context)
		{
		}

		public ConnectionRepository(GetMapperDelegate<TaxDataContext, IConnection, Connection> getMapperDelegate, IApplicationDataState appState)
			: base(getMapperDelegate)
		{
			_appState = appState;
		}

		public ConnectionRepository(GetMapperDelegate<TaxDataContext, IConnection, Connection> getMapperDelegate, TaxDataContext context, IApplicationDataState appState)
			: base(getMapperDelegate, context)
		{
			_appState = appState;
		}

		#region IConnectionRepository Members

		public List<string> GetRepresentativeConnectionsWithErrors()
		{
			// Both flag columns are bit sets, so a message or company matches when this bit is
			// set, whatever its other bits are.
			int errorFlagCode = ((int)LANBEREL.Tax.DAL.Enums.MessageFlags.ProcessError);
			long representativeFlagCode = ((long)CompanyFlags.IsRepresentative);
			// Grouping by connection identifier returns each connection once, however many error
			// messages it has.
			return
				(from m in DataContext.Messages
				 where (m.Flags & errorFlagCode) != 0
					   && (m.Connection.Company.Flags & representativeFlagCode) != 0
				 group m by m.Connection.Identifier into c
				 select c.Key).ToList();
		}

		public IEnumerable<string> GetAvailableConnectionsIdentifiers()
		{
			// Available means ConnectionRegistered is true, and connections of archive companies
			// are excluded.
			var connections = ExecuteQuery(DataContext, new ConnectionQueryParam()
			{
				ForArchiveCompany = false,
				IsAvailable = true
			});
			return (from c in connections
					select c.Identifier).ToList();
		}

		public IEnumerable<TaxConnectionInfo> GetConnectionsInfos(ConnectionQueryParam query)
		{
			var connections = ExecuteQuery(DataContext, query);
			// Not materialized here: the query runs when the caller enumerates, and new Guid
			// throws FormatException for any stored identifier that is not a valid Guid string.
			return from c in connections
				   select new TaxConnectionInfo
				   {
					   Identifier = new Guid(c.Identifier),
					   CompanyIdentifier = new Guid(c.Company.Identifier),
					   Routes =
							(from r in c.TaxRoutes
							 select new TaxRouteInfo
							 {
								 Identifier = new Guid(r.Identifier),
								 Kpp = r.Kpp ?? string.Empty,
								 TaxCode = r.TaxCode,
								 IsNotActive = r.IsNotActive
							 }).ToArray()
				   };
		}

		public IEnumerable<Guid> FilterCompaniesByExistConnections(IEnumerable<Guid> companiesIdentifiers)
		{
			// Порциями. Иначе падает mssql.
			var companiesIds = companiesIdentifiers.Select(i => i.ToString()).ToArray();
			List<Guid> result = new List<Guid>();
			// SQL Server allows about 2100 parameters per command, so each Contains list stays at
			// 2000 identifiers.
			int step = 2000;
			int index = 0;
			// Example: 4500 identifiers give batches of 2000, 2000 and 500, with index reaching
			// 2000, 4000, then 4500, which ends the loop. With empty input the body runs once and
			// the loop stops at index 0.
			do
			{
				IEnumerable<string> companiesToSelect = companiesIds.Skip(index).Take(step);
				// A company is added once per matching connection row, so a company with several
				// connections appears several times in the result.
				result.AddRange(
					 (from c in DataContext.Connections
					  where companiesToSelect.Contains(c.Company.Identifier)
					  select c.Company.Identifier).ToArray().Select(c => new Guid(c)));
				index += companiesToSelect.Count();
			} while (index < companiesIdentifiers.Count());
			return result;
		}

		public IEnumerable<string> GetRoutesIdentifiersWithDocs(string connectionIdentifier)
		{
			// Grouping yields each route identifier once, and only routes with at least one
			// document.
			return (from d in DataContext.Documents
					where d.Route.Connection.Identifier == connectionIdentifier
					group d.Route.Identifier by d.Route.Identifier into g
					select g.Key).ToArray();
		}

		public void SetCanCustomSign(string identifier, bool canCustomSign)
		{
			// ExecuteCommand sends the {0} and {1} values as parameters; the flag goes as the
			// string "True" or "False". The update bypasses change tracking, so Connection objects
			// already loaded in the context keep their old value.
			var query = @"UPDATE [dbo].[Tax_Connection] SET [CanCustomSign] = {1} WHERE Identifier={0}";
			DataContext.ExecuteCommand(query, identifier, canCustomSign.ToString());
		}

		/// <summary>
		/// IMPORTANT! Метод выполняет удаление подключения с ВАЖНЫМИ документами! Использовать с осторожностью!!
		/// </summary>
		protected override void AdditionalActionsWhenDeleting(IConnection entity)
		{
			// Identifiers are stored as strings, so every comparison below uses the string form.
			var connectionIdentifier = entity.Identifier.ToString();
			// Only the first SyncInfo linked to this connection is queued for deletion, and only
			// when the entity reports one.
			if (entity.SyncInfo != null)
			{
				var syncInfo = DataContext.SyncInfos.FirstOrDefault(s => s.Connections.Any(c => c.Identifier == connectionIdentifier));
				if (syncInfo != null)
				{
					DataContext.SyncInfos.DeleteOnSubmit(syncInfo);
				}
			}
			// Loading the documents now lets the steps below read their stores and signatures.
			var docs =
				DataContext.Documents
				.Where(d => (d.Route != null) && (d.Route.Connection != null) && d.Route.Connection.Identifier == connectionIdentifier)
				.ToList();
			DataContext.Documents.DeleteAllOnSubmit(docs);
			// Stores are separate rows referenced from documents, signatures, reports, transfers,
			// messages and templates, so each kind is queued explicitly.
			DataContext.Stores.DeleteAllOnSubmit(docs.Where(d => d.Store != null).Select(d => d.Store).ToList());
			DataContext.Stores.DeleteAllOnSubmit(docs.Where(d => d.ProcurationStore != null).Select(d => d.ProcurationStore).ToList());
			var signatures = docs.SelectMany(d => d.Signatures).ToList();
			DataContext.Signatures.DeleteAllOnSubmit(signatures);
			DataContext.Stores.DeleteAllOnSubmit(signatures.Where(d => d.Store != null).Select(d => d.Store).ToList());
			var ionOnlineReports = DataContext.IonOnlineReports.Where(i => i.Connection != null && i.Connection.Identifier == connectionIdentifier).ToList();
			DataContext.IonOnlineReports.DeleteAllOnSubmit(ionOnlineReports);
			DataContext.Stores.DeleteAllOnSubmit(ionOnlineReports.Where(d => d.Store != null).Select(d => d.Store).ToList());
			var transfers = DataContext.Transfers.Where(t => t.Connection != null && t.Connection.Identifier == connectionIdentifier).ToList();
			DataContext.Transfers.DeleteAllOnSubmit(transfers);
			DataContext.Stores.DeleteAllOnSubmit(transfers.Where(d => d.Store != null).Select(d => d.Store).ToList());
			var messages = DataContext.Messages.Where(m => m.Connection != null && m.Connection.Identifier == connectionIdentifier).ToList();
			DataContext.Messages.DeleteAllOnSubmit(messages);
			DataContext.Stores.DeleteAllOnSubmit(messages.Where(d => d.Store != null).Select(d => d.Store).ToList());
			DataContext.Stores.DeleteAllOnSubmit(messages.Where(d => d.ZipStore != null).Select(d => d.ZipStore).ToList());
			// Only the stores of the routes and of their report templates are queued here.
			var routes =
				DataContext
				.TaxRoutes
				.Where(r => r.Connection.Identifier == connectionIdentifier)
				.ToArray();
			DataContext.Stores.DeleteAllOnSubmit(
				routes.Where(d => d.Store != null).Select(d => d.Store).ToArray());
			DataContext.Stores.DeleteAllOnSubmit(
				routes.SelectMany(r => r.ReportTemplates).Where(d => d.Store != null).Select(d => d.Store).ToArray());
		}

		#endregion IConnectionRepository Members

		/// <summary>
		/// Each filter that is set narrows the connections; unset filters are ignored. Identifiers
		/// are compared as the strings the tables store.
		/// </summary>
		protected override IQueryable<Connection> ExecuteQuery(TaxDataContext context, ConnectionQueryParam query)
		{
			// Each filter below appends another Where, so the set filters combine with AND.
			IQueryable<Connection> result = context.Connections;

			if (query.ConnectionIdentifiers != null)
			{
				// Identifiers are turned into strings to match the stored form.
				var identifiers = query.ConnectionIdentifiers.Select(i => i.ToString());
				result = result.Where(ExpressionExtensions.BuildContainsExpression<Connection, string>(c => c.Identifier, identifiers));
			}
			if (query.CompanyIdentifiers != null)
			{
				var identifiers = query.CompanyIdentifiers.Select(i => i.ToString());
				result = result.Where(ExpressionExtensions.BuildContainsExpression<Connection, string>(c => c.Company.Identifier, identifiers));
			}
			if (query.CompanyIdentifier.HasValue)
			{
				var identifier = query.CompanyIdentifier.Value.ToString();
				result = result.Where(c => c.Company.Identifier == identifier);
			}
			if (query.Email != null)
				result = result.Where(c => c.Email == query.Email);
			if (query.ForArchiveCompany.HasValue)
			{
				// isArchive true keeps companies with the archive bit set; false keeps those
				// without it.
				var archive = (long)CompanyFlags.IsArchive;
				var isArchive = query.ForArchiveCompany.Value;
				result = result.Where(c => ((c.Company.Flags & archive) != 0) == isArchive);
			}
			if (query.CanExchangeMail.HasValue)
				result = result.Where(c => c.CanExchangeMail == query.CanExchangeMail.Value);
			// IsAvailable maps to the ConnectionRegistered column.
			if (query.IsAvailable.HasValue)
				result = result.Where(c => c.ConnectionRegistered == query.IsAvailable.Value);
			if (query.AllowSync.HasValue)
				result = result.Where(c => c.Company.IsAllowSync == query.AllowSync.Value);
			if (query.Inn != null)
				result = result.Where(c => c.Company.Inn == query.Inn);
			// Matches a connection when at least one of its routes has this Kpp.
			if (query.Kpp != null)
				result = result.Where(c => c.TaxRoutes.Any(r => r.Kpp == query.Kpp));
			if (query.RouteIdentifier != null)
				result = result.Where(c => c.TaxRoutes.Any(r => r.Identifier == query.RouteIdentifier));
			if (query.IsRepresentative.HasValue)
			{
				var representative = (long)CompanyFlags.IsRepresentative;
				var isRepresentative = query.IsRepresentative.Value;
				result = result.Where(c => ((c.Company.Flags & representative) != 0) == isRepresentative);
			}
			if (query.IsRepresented.HasValue)
			{
				var represented = (long)CompanyFlags.IsRepresented;
				var isRepresented = query.IsRepresented.Value;
				result = result.Where(c => ((c.Company.Flags & represented) != 0) == isRepresented);
			}
			if (query.RepresentativeCompanyIdentifier != null)
				result = result.Where(c => c.Company.RepresentedByIdentifier == query.RepresentativeCompanyIdentifier);

			return result;
		}

		protected override IConnectionBuilder GetBuilder(IConnection entity)
		{
			return new ConnectionBuilder(entity);
		}

		protected override IConnection GetNewBusinessEntity()
		{
			return new ConnectionEntity();
		}

		protected override Connection Find(IConnection bEntity)
		{
			var key = bEntity.Identifier.ToString();
			// Returns null when no row has this identifier.
			return Table.FirstOrDefault(e => e.Identifier == key);
		}
	}
}
