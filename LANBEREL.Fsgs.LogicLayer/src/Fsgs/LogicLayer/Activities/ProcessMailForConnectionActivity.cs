/*
 * Runs the message handler over every queue item of one connection that is not yet processed. The
 * pending items are read once under a ReadUncommitted scope. Each item is then handled in its own
 * unit-of-work scope and committed on success. When handling throws, the error goes to progress,
 * the scope is disposed without Commit, and the next item is still processed, so one bad item does
 * not block the rest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    internal sealed class ProcessMailForConnectionActivity : Activity
    {
        private IConnection _connection;

        private IFsgsDalFacade _dalFacade;

        private IFsgsUoWService _uowService;

        private IMessageHandleService _messageHandleService;

        public ProcessMailForConnectionActivity(IConnection connection, IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IMessageHandleService messageHandleService)
        {
            _connection = connection;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _messageHandleService = messageHandleService;            
        }


        protected override void InnerRun(IProgressReport progress)
        {
            List<IProcessingQueueItem> items = new List<IProcessingQueueItem>();
            // ReadUncommitted lets the pending list include rows that other transactions have
            // written but not yet committed; the list is built before this scope closes.
            using(var uow = _uowService.GetScope(IsolationLevel.ReadUncommitted))
            {
                var param = new FsgsProcessingItemQueryParam()
                {
                    NotProcessed = true,
                    RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() }
                };
                items = _dalFacade.Repositories.ProcessingItemRepository.Query(param).ToList();
            }
            foreach (var item in items)
            {
                using (var uow = _uowService.GetScope())
                {
                    try
                    {
                        _messageHandleService.HandleProcessingItems(item, progress);
                        // Commit follows the handler, so an item's changes are kept only when
                        // HandleProcessingItems returned without throwing.
                        uow.Commit();
                    }
                    catch (Exception ex)
                    {
                        progress.ReportError(ex);
                    }
                }
            }
        }
    }
}
