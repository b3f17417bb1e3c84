/*
 * Maps a stored sync task to an executor that pushes local data to the sync server through an
 * authenticated client. Each executor reads what it needs inside a read-only unit-of-work scope,
 * materialising the query before the scope closes, and then calls the client outside it. A failed
 * client status becomes an InvalidOperationException carrying the server's error description, so
 * the caller sees the task as failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Gives the executor of a stored sync task by the task type.
    /// </summary>
    public class SyncTaskExecutorFactory : ISyncTaskExecutorFactory
    {
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;

        public SyncTaskExecutorFactory(IPfrDalFacade dalFacade, IPfrUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        /// <summary>
        /// A new executor is built on every call and shares the factory's DAL facade and
        /// unit-of-work service. An unknown task type throws NotSupportedException with the type in
        /// the message.
        /// </summary>
        public ISyncTaskExecutor GetExecutor(ISyncTask task)
        {
            switch (task.Type)
            {
                case SyncTaskType.UpdateConnection:
                    return new UpdateConnectionExecutor(_dalFacade, _uowService);
                case SyncTaskType.UpdateExchangesOnServer:
                    return new UpdateExchangesExecutor(_dalFacade, _uowService);
                default:
                    throw new NotSupportedException(string.Format("Неизвестный тип задачи синхронизации {0}", task.Type));
            }
        }

        /// <summary>
        /// Sends the connection's data to the server, with the sync identifiers of the other
        /// connections of its main department.
        /// </summary>
        private class UpdateConnectionExecutor : ISyncTaskExecutor
        {
            private readonly IPfrDalFacade _dalFacade;
            private readonly IPfrUoWService _uowService;

            public UpdateConnectionExecutor(IPfrDalFacade dalFacade, IPfrUoWService uowService)
            {
                _dalFacade = dalFacade;
                _uowService = uowService;
            }

            /// <summary>
            /// Collects the sync identifiers of the other connections of the same main department
            /// and sends them with the connection. It skips this connection and those for which
            /// SyncIdentifier.IsNullEmpty() is true. For example, three connections in the
            /// department, one being this one and one with no sync identifier, leave a list of one.
            /// </summary>
            public void Execute(ISyncTask task, IAuthenticatedSyncClient syncClient, IConnection connection)
            {
                List<string> related;
                using (_uowService.GetReadonlyScope())
                {
                    // ToList runs inside the using block, so the query is read while the read-only
                    // scope is still open.
                    related = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam
                        {
                            DepartmentIdentifier = connection.MainPfrDepartment.Identifier,
                        })
                        .Where(c => c.Identifier != connection.Identifier && !c.SyncIdentifier.IsNullEmpty())
                        .Select(c => c.SyncIdentifier)
                        .ToList();
                }
                var status = syncClient.UpdateCompanyInfo(connection, related);
                if (!status.IsSuccess)
                {
                    throw new InvalidOperationException(status.ErrorDescription);
                }
            }
        }

        /// <summary>
        /// Sends every exchange of the connection to the server again.
        /// </summary>
        private class UpdateExchangesExecutor : ISyncTaskExecutor
        {
            private readonly IPfrDalFacade _dalFacade;
            private readonly IPfrUoWService _uowService;

            public UpdateExchangesExecutor(IPfrDalFacade dalFacade, IPfrUoWService uowService)
            {
                _dalFacade = dalFacade;
                _uowService = uowService;
            }

            public void Execute(ISyncTask task, IAuthenticatedSyncClient syncClient, IConnection connection)
            {
                List<IDocumentExchange> exchanges;
                using (_uowService.GetReadonlyScope())
                {
                    // The repository takes connection identifiers as strings, hence the ToString
                    // on the identifier.
                    exchanges = _dalFacade.Repositories.ExchangeRepository.Query(new PfrExchangeQueryParam
                        {
                            RelatedConnectionsIdentifiers = new List<string> { connection.Identifier.ToString() },
                        }).ToList();
                }
                // Exchanges are sent one by one, and the first failure throws so the remaining
                // ones are not sent. Exchanges already sent are not rolled back here.
                foreach (var exchange in exchanges)
                {
                    // The third argument is a delegate that always returns false.
                    var status = syncClient.UpdateExchange(exchange, connection, () => false);
                    if (!status.IsSuccess)
                    {
                        throw new InvalidOperationException(status.ErrorDescription);
                    }
                }
            }
        }
    }
}
