/*
 * Connection repository over the LINQ to SQL data context. ExecuteQuery turns each set field of
 * the query object into a Where filter on the Connections table. Availability is decided against
 * the companies the application state lists for the current user.
 * FilterCompaniesByExistConnections queries company identifiers in batches. Find, GetBuilder and
 * GetNewBusinessEntity supply the row lookup, builder and blank entity that the base repository
 * works with.
 */
using System;
using LANBEREL.Talrefen.DAL.Builders;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using System.Linq;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Talrefen.DAL.Implementation.Repositories
{
    internal class ConnectionRepository : BaseLTSqlQObjRepository<IConnection,
                                                                        DataContext.Connection,
                                                                        IConnectionBuilder,
                                                                        TalrefenDataContext,
                                                                        TalrefenConnectionQueryParam>, IConnectionRepository
    {
        /// <summary>
        /// May be null; ExecuteQuery then treats the current-user restrictions as off.
        /// </summary>
        protected Infrastructure.DAL.IApplicationDataState _appState;

        public ConnectionRepository(Func<TalrefenDataContext, IRepositoryMapper<IConnection, DataContext.Connection>> mapperGenerator, Infrastructure.DAL.IApplicationDataState appState)
            : base(mapperGenerator)
        {
            _appState = appState;
        }

        public ConnectionRepository(Func<TalrefenDataContext, IRepositoryMapper<IConnection, DataContext.Connection>> mapperGenerator, TalrefenDataContext context, Infrastructure.DAL.IApplicationDataState appState)
            : base(mapperGenerator, context)
        {
            _appState = appState;
        }

        #region implementation

        /// <summary>
        /// Прифильтровываем списки компаний, уже, имеющих хотя бы 1 подключение
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Guid> FilterCompaniesByExistConnections(System.Collections.Generic.IEnumerable<System.Guid> companiesIdentifiers)
        {
            // Identifiers are stored as strings, so the Guids are converted once to compare
            // against Company.Identifier.
            var ids = companiesIdentifiers.Select(i => i.ToString()).ToArray();

            var resultList = new System.Collections.Generic.List<System.Guid>();
            // Each batch's Contains becomes a list of query values, so ids go to the database at
            // most 2000 at a time; 4500 ids run as batches of 2000, 2000 and 500, with skipCount
            // reaching 2000, 4000, then 4500, where the loop stops. With no ids the loop runs once
            // on an empty batch and returns an empty list.
            int takeCount = 2000, skipCount = 0;
            do
            {
                var companiesToSelect = ids.Skip(skipCount).Take(takeCount);
                // One Guid is yielded per matching connection, so a company with three connections
                // appears three times. ToArray runs the batch's query before the Guid conversion,
                // which happens in memory.
                var cList = base.DataContext.Connections
                                            .Where(c => companiesToSelect.Contains(c.Company.Identifier))
                                            .Select(c => c.Company.Identifier).ToArray()
                                            .Select(c => new Guid(c));
                
                
                resultList.AddRange(cList);

                // Advances by the real batch size, so the last, shorter batch still ends the loop.
                skipCount += companiesToSelect.Count();
            } while (skipCount < companiesIdentifiers.Count());

            return resultList;
        }

        #endregion

        #region  override

        /// <summary>
        /// Each set field narrows the connections; company fields are read from the connection's
        /// company. Available connections are those of the companies the current user may see
        /// when the restrictions are on, and every connection when they are off.
        /// </summary>
        protected override IQueryable<DataContext.Connection> ExecuteQuery(TalrefenDataContext context, TalrefenConnectionQueryParam query)
        {
            IQueryable<DataContext.Connection> connections = context.Connections;

            if (query.Identifier.HasValue)
            {
                var identifier = query.Identifier.Value.ToString();
                connections = connections.Where(c => c.Identifier == identifier);
            }
            if (query.Identifiers != null)
            {
                // A non-null but empty list matches no connection, so it yields an empty result
                // rather than no filter.
                var identifiers = query.Identifiers.Select(i => i.ToString()).ToArray();
                connections = connections.Where(c => identifiers.Contains(c.Identifier));
            }
            if (query.CompanyIdentifier.HasValue)
            {
                var company = query.CompanyIdentifier.Value.ToString();
                connections = connections.Where(c => c.Company.Identifier == company);
            }
            if (query.CompanyIdentifiers != null)
            {
                // As with Identifiers, an empty list here matches no connection.
                var companies = query.CompanyIdentifiers.Select(i => i.ToString()).ToArray();
                connections = connections.Where(c => companies.Contains(c.Company.Identifier));
            }
            if (query.CompanyInn != null)
            {
                var inn = query.CompanyInn;
                connections = connections.Where(c => c.Company.Inn == inn);
            }
            if (query.IsArchive.HasValue)
            {
                var mask = (long)Infrastructure.DAL.Enums.CompanyFlags.IsArchive;
                var isArchive = query.IsArchive.Value;
                // IsArchive true keeps connections whose company has the archive bit set in Flags;
                // false keeps those without it.
                connections = connections.Where(c => ((c.Company.Flags & mask) != 0) == isArchive);
            }
            if (query.IsAvailable.HasValue)
            {
                var isAvailable = query.IsAvailable.Value;
                if (_appState != null && _appState.UseCurrentUserRestrictions)
                {
                    var available = _appState.CompaniesAvailableForCurrentUser.Select(c => c.Identifier.ToString()).ToArray();
                    // Keeps connections whose company is, or with IsAvailable false is not, in the
                    // current user's list.
                    connections = connections.Where(c => available.Contains(c.Company.Identifier) == isAvailable);
                }
                else if (!isAvailable)
                {
                    // With restrictions off every connection is available, so asking for
                    // unavailable ones filters to nothing while staying a query.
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
            return new ConnectionEntity();
        }

        protected override global::LANBEREL.Talrefen.DAL.Implementation.DataContext.Connection Find(IConnection bEntity)
        {
            string id = bEntity.Identifier.ToString();
            // Matches on the string form of the identifier; returns null when no row has it.
            return base.Table.FirstOrDefault(e => e.Identifier == id);
        }

        #endregion
    }
}
