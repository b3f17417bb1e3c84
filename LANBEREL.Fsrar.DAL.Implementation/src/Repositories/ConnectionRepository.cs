/*
 * Reads and writes FSRAR connection records through LINQ to SQL on FsrarDataContext, built on the
 * shared query-object repository base. The base class supplies the table, the data context and
 * persistence. It calls back here for query filtering, the builder, a blank business entity and
 * the lookup of a stored row. Guid identifiers from callers are turned into strings before
 * comparison, because the stored identifiers are compared as strings. The application state may be
 * null and affects only the IsAvailable filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.DAL.Implementation.DataContext;
using LANBEREL.Fsrar.DAL.Implementation.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Fsrar.DAL.Repositories;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.DAL.Builders;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Utility.Extensions;
namespace LANBEREL.Fsrar.DAL.Implementation.Repositories
{
    internal class ConnectionRepository : BaseLTSqlQObjRepository<IConnection, Connection, IConnectionBuilder, FsrarDataContext, FsrarConnectionQueryParam>, IConnectionRepository
    {
        /// <summary>
        /// May be null; ExecuteQuery then treats current-user restrictions as off.
        /// </summary>
        protected IApplicationDataState _appState;

        public ConnectionRepository(Func<FsrarDataContext, IRepositoryMapper<IConnection, Connection>> mapperGenerator, IApplicationDataState appState)
            : base(mapperGenerator)
        {
            _appState = appState;
           
        }

        public ConnectionRepository(Func<FsrarDataContext, IRepositoryMapper<IConnection, Connection>> mapperGenerator,
            FsrarDataContext context, IApplicationDataState appState)
            : base(mapperGenerator, context)
        {
            _appState = appState;
        }

        /// <summary>
        /// Метод производит фильтрацию списка идентификаторов компаний, возвращая 
        /// список идентификаторов компаний по которым в БД есть хотя бы одно соединение
        /// </summary>
        public IEnumerable<Guid> FilterCompaniesByExistConnections(IEnumerable<Guid> companiesIdentifiers)
        {
            // The Guids become strings once, up front, so each chunk can be matched against the
            // string company identifier.
            var identifiers = companiesIdentifiers.Select(i => i.ToString()).ToArray();
            IList<Guid> companiesWithConnection = new List<Guid>();
            // Ids are sent in slices of 2000 so each query's Contains list stays bounded; for 4500
            // ids the loop runs with slices of 2000, 2000 and 500, and processed reaches 2000,
            // 4000 and then 4500 before it stops.
            const Int32 chunkSize = 2000;
            var processed = 0;
            // A do-while runs once even for an empty input; that pass matches nothing, and with
            // processed and the count both 0 the loop ends.
            do
            {
                var companiesToSelect = identifiers.Skip(processed).Take(chunkSize);
                // One identifier is added per matching connection, so a company with three
                // connections appears three times; rows are materialised with ToArray before being
                // parsed back into Guids.
                companiesWithConnection.AddRange(DataContext.Connections.Where(c => companiesToSelect.Contains(c.Company.Identifier)).Select(c => c.Company.Identifier)
                   .ToArray().Select(c => new Guid(c)));
                processed += companiesToSelect.Count();
            } while (processed < companiesIdentifiers.Count());
            return companiesWithConnection;
        }

        /// <summary>
        /// Each set field narrows the connections; company fields are read from the connection's
        /// company and the KPP from its activity areas. Available connections are those of the
        /// companies the current user may see when the restrictions are on, and every connection
        /// when they are off.
        /// </summary>
        protected override IQueryable<Connection> ExecuteQuery(FsrarDataContext context, FsrarConnectionQueryParam query)
        {
            // The filters below are combined with AND; a null or unset field adds no condition.
            IQueryable<Connection> connections = context.Connections;

            if (query.Identifier.HasValue)
            {
                var identifier = query.Identifier.Value.ToString();
                connections = connections.Where(c => c.Identifier == identifier);
            }
            if (query.Identifiers != null)
            {
                var identifiers = query.Identifiers.Select(i => i.ToString()).ToArray();
                // An empty, non-null Identifiers list matches nothing, so it keeps no connections
                // at all.
                connections = connections.Where(c => identifiers.Contains(c.Identifier));
            }
            if (query.CompanyIdentifier.HasValue)
            {
                var company = query.CompanyIdentifier.Value.ToString();
                connections = connections.Where(c => c.Company.Identifier == company);
            }
            if (query.CompanyIdentifiers != null)
            {
                var companies = query.CompanyIdentifiers.Select(i => i.ToString()).ToArray();
                connections = connections.Where(c => companies.Contains(c.Company.Identifier));
            }
            if (query.CompanyInn != null)
            {
                var inn = query.CompanyInn;
                connections = connections.Where(c => c.Company.Inn == inn);
            }
            if (query.Kpp != null)
            {
                var kpp = query.Kpp;
                // A connection matches if any one of its activity areas has that KPP.
                connections = connections.Where(c => c.ActivityAreas.Any(a => a.Kpp == kpp));
            }
            if (query.IsArchive.HasValue)
            {
                var mask = (long)Infrastructure.DAL.Enums.CompanyFlags.IsArchive;
                var isArchive = query.IsArchive.Value;
                // A company is archived when the IsArchive bit is set in its flags; IsArchive
                // false keeps only companies without that bit.
                connections = connections.Where(c => ((c.Company.Flags & mask) != 0) == isArchive);
            }
            if (query.IsAvailable.HasValue)
            {
                var isAvailable = query.IsAvailable.Value;
                // With restrictions on, true keeps connections of companies in the available list
                // and false keeps all the rest.
                if (_appState != null && _appState.UseCurrentUserRestrictions)
                {
                    var available = _appState.CompaniesAvailableForCurrentUser.Select(c => c.Identifier.ToString()).ToArray();
                    connections = connections.Where(c => available.Contains(c.Company.Identifier) == isAvailable);
                }
                else if (!isAvailable)
                {
                    // With restrictions off or no state, every connection counts as available:
                    // true adds no filter and false yields nothing.
                    connections = connections.Where(c => false);
                }
            }

            return connections;
        }

        protected override void AdditionalActionsWhenDeleting(IConnection entity)
        {
        }

        protected override IConnectionBuilder GetBuilder(IConnection entity)
        {
            return new ConnectionBuilder(entity);
        }

        protected override IConnection GetNewBusinessEntity()
        {
            // A new connection starts with factories that produce empty license and activity-area
            // lists.
            return new ConnectionEntity(() => new List<ILicense>(), () => new List<IActivityArea>());
        }

        protected override Connection Find(IConnection bEntity)
        {
            var id = bEntity.Identifier.ToString();
            // Matches the stored row by the string form of the entity's Guid identifier, giving
            // null when there is none.
            return Table.FirstOrDefault(e => e.Identifier == id);
        }
    }

    
}
