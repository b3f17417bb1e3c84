/*
 * Builds the list of error messages for the PFR module and binds the actions a user can run on
 * each one. Handle turns the requested display state into a processing-queue status and picks the
 * connections to search. It then queries the matching queue items and, for each item, looks up its
 * connection to wrap it in a MessageInfo carrying the company. Each message keeps the queue item
 * as its original message and is bound to Hide, Remove, OpenMIME and SaveMIME. Each of these takes
 * an object and acts only when it is an IProcessingQueueItem, in its own unit-of-work scope. Hide
 * and Remove also keep the company's errored-message counter in step with the queue.
 */
namespace LANBEREL.Pfr.Module.EventHandlers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Mail;
    using System.Windows.Forms;
    using TORDALOR.Net.MIME;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Enums;
    using LANBEREL.Infrastructure.Interface.Events.Args;
    using LANBEREL.Pfr.DAL;
    using LANBEREL.Pfr.DAL.Entities;
    using LANBEREL.Pfr.DAL.Enums;
    using LANBEREL.Pfr.LogicLayer;
    using LANBEREL.Pfr.LogicLayer.Activities;
    using LANBEREL.Pfr.LogicLayer.Enums;
    using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.Enums;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Prism;

    /// <summary>
    /// Обработчик события запроса сообщений об ошибках
    /// </summary>
    internal class GetErrorMessagesHandler : IPracticesEventHandler<GetMessagesEventArg>
    {
        protected IPfrUoWService _uowService;
        protected IPfrDalFacade _dalFacade;
        protected IPfrActivitiesSet _pfrActivities;
        /// <summary>
        /// Per-company counters; Hide and Remove decrement MsgsWithErrorsCount only after their
        /// commit.
        /// </summary>
        protected IPfrReportingStatisticRepository _reportingStatistic;

        public GetErrorMessagesHandler(
            IPfrUoWService uoWService,
            IPfrDalFacade dalFacade,            
            IPfrActivitiesSet pfrActivities,
            IPfrReportingStatisticRepository reportingStatistic)
        {
            _uowService = uoWService;
            _dalFacade = dalFacade;            
            _pfrActivities = pfrActivities;
            _reportingStatistic = reportingStatistic;
        }

        /// <summary>
        /// Adds one MessageInfo to arg.Messages per matching queue item; the list is never cleared
        /// here, so entries already in it stay.
        /// </summary>
        public void Handle(GetMessagesEventArg arg)
        {
            // A request with a null Module is handled too; only a request naming a different
            // module is skipped.
            if (arg.Module.HasValue && arg.Module.Value != ModuleType.Pfr)
            {
                return;
            }
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateNew))
            {
                var param = new PfrProcessingItemQueryParam();
                // Maps the display filter to a stored status: ShowHidden to Hide, ShowNotProcessed
                // to Process, ShowError to Completed. Errored messages are therefore the items
                // whose processing status is Completed.
                switch (arg.ShowStateMessages)
                {
                    case ShowStateMessagesEnum.ShowHidden:
                        param.Status = ProcessingStatus.Hide;
                        break;
                    case ShowStateMessagesEnum.ShowNotProcessed:
                        param.Status = ProcessingStatus.Process;
                        break;
                    case ShowStateMessagesEnum.ShowError:
                        param.Status = ProcessingStatus.Completed;
                        break;
                    default:
                        // Any other value stops the whole request with an exception before any
                        // query runs.
                        throw new ArgumentException("ShowStateMessages содержит необрабатываемый тип!");
                }
                // The connection filter is chosen by priority: explicit identifiers first, then
                // the connections of arg.Company, else every connection that is available and not
                // for an archived company. An empty identifiers list is still taken as given and
                // does not fall through to the company branch.
                if (arg.ConnectionsIdentifiers != null)
                {
                    param.RelatedConnectionsIdentifiers = arg.ConnectionsIdentifiers.ToList();
                }
                else if (arg.Company != null)
                {
                    var connections = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam
                                                                                         {
                                                                                             CompanyIdentifier =
                                                                                                 arg.Company.Identifier
                                                                                         }).ToList();
                    // Queue items refer to connections by string identifiers, so each connection
                    // identifier is converted with ToString.
                    param.RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList();
                }
                else
                {
                    var connections = _dalFacade.Repositories.ConnectionRepository.Query(
                        new PfrConnectionQueryParam { ForArchiveCompany = false, IsAvailable = true });                    
                    param.RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList();                
                }

                var items = _dalFacade.Repositories.ProcessingQueueItemRepository.Query(param);            
                foreach (var item in items)
                {
                    // Looks up the item's own connection to get its company. First throws if the
                    // identifier matches no connection, which aborts the whole list.
                    var connection = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam
                                                                                            {
                                                                                                ConnectionIdentifiers =
                                                                                                    new[]
                                                                                                        {
                                                                                                            item.RelatedConnectionIdentifier
                                                                                                        }
                                                                                            }).First();
                    // ReprocessActivity is built for this single item through
                    // GetReprocessActivity.
                    var message = new MessageInfo(item.Note, item.Date, item.Subject, ModuleType.Pfr, connection.Company)
                                      {ReprocessActivity = GetReprocessActivity(item)};
                    message.SetOriginalMessage(item);
                    // The Hide action only hides the item; Remove deletes it from the queue.
                    message.SetAction(ErrorMessageAction.Hide, Hide);
                    message.SetAction(ErrorMessageAction.Remove, Remove);
                    // OpenMIME and SaveMIME only read the stored content; neither changes the
                    // item's status or the counters.
                    message.SetAction(ErrorMessageAction.OpenMime, OpenMIME);
                    message.SetAction(ErrorMessageAction.SaveMime, SaveMIME);
                    arg.Messages.Add(message);
                }
            }
        }

        /// <summary>
        /// Wraps the item in a one-element list because the activity set builds its activity from a
        /// list of queue items.
        /// </summary>
        private IActivity GetReprocessActivity(IProcessingQueueItem item)
        {
            return _pfrActivities.GetMailSomeActivity(new List<IProcessingQueueItem> {item});
        }

        /// <summary>
        /// Deletes the queue item in a fresh scope and commits; an argument that is not an
        /// IProcessingQueueItem is ignored.
        /// </summary>
        private void Remove(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                var item = mess as IProcessingQueueItem;
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateNew))
                {
                    // The connection is read before the delete so its company is known for the
                    // counter update after the commit.
                    var connection = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam
                                                                                            {
                                                                                                ConnectionIdentifiers =
                                                                                                    new[]
                                                                                                        {
                                                                                                            item.RelatedConnectionIdentifier
                                                                                                        }
                                                                                            }).First();                    
                    _dalFacade.Repositories.ProcessingQueueItemRepository.Delete(item);
                    // The counter is decremented only after the commit succeeds; if the commit
                    // throws, the counter is left unchanged. A hidden item was already taken off the
                    // counter when it was hidden.
                    scope.Commit();
                    if (item.Status != ProcessingStatus.Hide)
                        _reportingStatistic.DecrementCounter(connection.Company, CounterType.MsgsWithErrorsCount);
                }
            }
        }

        /// <summary>
        /// Marks the item Hide and saves it instead of deleting it, so it can still be listed with
        /// ShowHidden.
        /// </summary>
        private void Hide(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                var item = mess as IProcessingQueueItem;
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateNew))
                {
                    var connection = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam
                                                                                            {
                                                                                                ConnectionIdentifiers =
                                                                                                    new[]
                                                                                                        {
                                                                                                            item.RelatedConnectionIdentifier
                                                                                                        }
                                                                                            }).First();                    
                    item.Status = ProcessingStatus.Hide;
                    _dalFacade.Repositories.ProcessingQueueItemRepository.Save(item);
                    scope.Commit();
                    // Runs after the commit, so a failed commit leaves the counter as it was; this
                    // is the decrement that Remove later skips for a Hide item.
                    _reportingStatistic.DecrementCounter(connection.Company, CounterType.MsgsWithErrorsCount);
                }
            }
        }

        /// <summary>
        /// Writes the message's MIME content to a new temporary text file and opens it with the
        /// program associated with that file type.
        /// </summary>
        protected void OpenMIME(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                using (_uowService.GetScope())
                {
                    // Content is read from the reloaded item, not from the object passed in.
                    var item = _dalFacade.Repositories.ProcessingQueueItemRepository.Reload(mess as IProcessingQueueItem);                    
                    // The name is 32 lowercase hex digits from a new Guid plus ".mime.txt", in the
                    // user's temp folder; the file is not deleted here.
                    var fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N").ToLower() + ".mime.txt");
                    // The stream is rewound so parsing starts from the first byte even if it was
                    // read before.
                    item.Content.Position = 0;
                    Mime.Parse(item.Content).ToFile(fileName);                    
                    // Process.Start with a file path opens it through the shell's file association
                    // for .txt.
                    Process.Start(fileName);
                }
            }
        }

        /// <summary>
        /// Asks for a target path first and reloads the item only if the user confirms with a
        /// non-empty name. Cancelling opens no scope and writes nothing.
        /// </summary>
        protected void SaveMIME(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                // DefaultExt is appended when the typed name has no extension, so "report" becomes
                // "report.txt".
                var fileDialog = new SaveFileDialog
                                     {
                                         DefaultExt = ".txt",
                                         Filter = "Сообщение (.txt)|*.txt",
                                         FileName = "message.mime.txt"
                                     };
                if (fileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(fileDialog.FileName))
                {
                    var fileName = fileDialog.FileName;
                    using (_uowService.GetScope())
                    {
                        var item = _dalFacade.Repositories.ProcessingQueueItemRepository.Reload(mess as IProcessingQueueItem);
                        // Rewound for the same reason as in OpenMIME.
                        item.Content.Position = 0;
                        Mime.Parse(item.Content).ToFile(fileName);
                    }
                }
            }
        }
    }
}
