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
            // Company identifiers are stored as strings, so matching relies on Guid.ToString()
            // producing the same text as the stored value.
            var identifiers = companiesIdentifiers.Select(i => i.ToString()).ToArray();
            IList<Guid> companiesWithConnection = new List<Guid>();
            // Each chunk becomes an IN list of parameters, and 2000 keeps a query under the SQL
            // Server limit of 2100 parameters.
            const Int32 chunkSize = 2000;
            var processed = 0;
            // The do-while body runs at least once, so empty input still sends one query, with an
            // empty list.
            do
            {
                var companiesToSelect = identifiers.Skip(processed).Take(chunkSize);
                // A company with several connections is added once per connection; duplicates are
                // not removed.
                companiesWithConnection.AddRange(DataContext.Connections.Where(c => companiesToSelect.Contains(c.Company.Identifier)).Select(c => c.Company.Identifier)
                   .ToArray().Select(c => new Guid(c)));
                // The Take is lazy, so Count enumerates the chunk again.
                processed += companiesToSelect.Count();
            } while (processed < companiesIdentifiers.Count());
            return companiesWithConnection;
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
            // New connections start with empty license and activity-area lists.
            return new ConnectionEntity(() => new List<ILicense>(), () => new List<IActivityArea>());
        }

        protected override Connection Find(IConnection bEntity)
        {
            var id = bEntity.Identifier.ToString();
            // The lookup matches on the string form of the identifier.
            return Table.FirstOrDefault(e => e.Identifier == id);
        }
    }

    
}
