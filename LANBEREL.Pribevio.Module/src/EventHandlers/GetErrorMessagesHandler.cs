/*
 * Answers a request for problem messages by loading Pribevio processing-queue items that match the
 * requested state and connections, and wrapping each one in a MessageInfo that carries a reprocess
 * activity and four callbacks. Handle fills the argument's Messages list inside a unit-of-work
 * scope. The callbacks Hide, Remove, OpenMIME and SaveMIME run later. Each takes an object and
 * does nothing unless it is an IProcessingQueueItem. Hide and Remove change the item in their own
 * committed scopes and then lower the company's unhandled-error counter in the reporting
 * statistics. OpenMIME and SaveMIME parse the item's content as MIME and write it to a file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORDALOR;
using TORDALOR.Net.MIME;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandlers
{
    /// <summary>
    /// Обработчик событий запроса на список ошибочных сообщений
    /// </summary>
    internal class GetErrorMessagesHandler : IPracticesEventHandler<GetMessagesEventArg>
    {
        protected IPribevioUoWService _uowService;

        protected IPribevioDalFacade _dalFacade;

        protected IPribevioActivitiesSet _pribevioActivities;

        protected IPribevioReportingStatisticRepository _reportingStatistic;

        public GetErrorMessagesHandler(IPribevioUoWService uoWService, IPribevioDalFacade dalFacade, 
                                       IPribevioActivitiesSet pribevioActivities, IPribevioReportingStatisticRepository reportingStatistic)
        {
            _uowService = uoWService;
            _dalFacade = dalFacade;
            _pribevioActivities = pribevioActivities;
            _reportingStatistic = reportingStatistic;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="arg"></param>
        public void Handle(GetMessagesEventArg arg)
        {
            // A null module means every module is requested, so Pribevio answers as well.
            if (arg.Module == null || arg.Module == ModuleType.Pribevio)
            {
                // The scope wraps both the connection lookup and the item query, and it is never
                // committed because Handle only reads.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    var queryParam = new PribevioProcessingItemQueryParam();

                    // Exactly one filter flag is set for each request. Any state other than these
                    // three throws ArgumentException before a query runs.
                    switch (arg.ShowStateMessages)
                    {
                        case ShowStateMessagesEnum.ShowHidden:
                            queryParam.Hidden = true;
                            break;

                        case ShowStateMessagesEnum.ShowError:
                            queryParam.Errors = true;
                            break;

                        case ShowStateMessagesEnum.ShowNotProcessed:
                            queryParam.NotProcessed = true;
                            break;

                        default:
                            throw new ArgumentException("ShowStateMessages содержит необрабатываемый тип!");
                    }

                    // Connection filter order: identifiers given by the caller win, then the
                    // connections of the given company, and otherwise connections with
                    // ForArchiveCompany false and IsAvailable true. A caller's empty identifier
                    // list is passed on as it is.
                    if (arg.ConnectionsIdentifiers != null)
                        queryParam.RelatedConnectionsIdentifiers =
                            arg.ConnectionsIdentifiers.ToList();
                    else if (arg.Company != null)
                    {
                        // The connection identifiers are turned into strings because
                        // RelatedConnectionsIdentifiers holds strings.
                        var connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam
                        {
                            CompanyIdentifier = arg.Company.Identifier
                        }).ToList();
                        queryParam.RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList();
                    }
                    else
                    {
                        var connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam
                        {
                            ForArchiveCompany = false,
                            IsAvailable = true
                        });
                        queryParam.RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList();
                    }

                    // The result is enumerated below while the scope is still open.
                    var items = _dalFacade.Repositories.ProcessingItemRepository.Query(queryParam);

                    foreach (var item in items)
                    {
                        // The company comes from the item's own connection, so each message names
                        // its company even when the request covers many companies.
                        var mess = new MessageInfo(item.Note, item.Date, item.Subject, 
                                                   ModuleType.Pribevio, item.Connection.Company);

                        // Building the reprocess step is left to the activities set, through
                        // GetReprocessActivity.
                        mess.ReprocessActivity = GetReprocessActivity(item);

                        mess.SetOriginalMessage(item);

                        // Method groups are registered, so each action later runs on this handler
                        // instance and its injected services.
                        mess.SetAction(ErrorMessageAction.Hide, Hide);
                        mess.SetAction(ErrorMessageAction.Remove, Remove);
                        mess.SetAction(ErrorMessageAction.OpenMime, OpenMIME);
                        mess.SetAction(ErrorMessageAction.SaveMime, SaveMIME);

                        arg.Messages.Add(mess);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the activity that the activities set builds for processing the item again. No
        /// scope is opened here.
        /// </summary>
        protected IActivity GetReprocessActivity(IProcessingQueueItem message)
        {
            return _pribevioActivities.GetProcessItemActivity(message);
        }

        /// <summary>
        /// Sets the item's status to Hide and saves it in a committed scope, then lowers the
        /// unhandled-error counter once. The decrement comes after the using block, so it is
        /// skipped if the save or the commit throws.
        /// </summary>
        protected void Hide(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                var message = mess as IProcessingQueueItem;

                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    message.Status = ProcessingQueueItemStatus.Hide;
                    _dalFacade.Repositories.ProcessingItemRepository.Save(message);
                    scope.Commit();
                }

                _reportingStatistic.DecrementCounter(message.Connection.Company, CounterType.UnhandledError);
            }
        }

        /// <summary>
        /// Deletes the item and lowers the unhandled-error counter once after the commit, unless the
        /// item was hidden and so already taken off the counter.
        /// </summary>
        protected void Remove(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                var message = mess as IProcessingQueueItem;

                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    _dalFacade.Repositories.ProcessingItemRepository.Delete(message);

                    scope.Commit();
                }

                if (message.Status != ProcessingQueueItemStatus.Hide)
                    _reportingStatistic.DecrementCounter(message.Connection.Company, CounterType.UnhandledError);
            }
        }

        /// <summary>
        /// Writes the item's content, parsed as MIME, to a new file in the temp folder and opens
        /// that file through Process.Start. The scope is opened but not committed, since nothing is
        /// saved.
        /// </summary>
        protected void OpenMIME(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                var message = mess as IProcessingQueueItem;

                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    // A GUID in "N" format is 32 hex digits with no dashes, so each open gets its
                    // own file name.
                    string path = Path.Combine(Path.GetTempPath(),
                                               Guid.NewGuid().ToString("N").ToLower() + ".mime.txt");

                    // The stream is rewound first because an earlier read may have left it at its
                    // end, and parsing from there would see no data.
                    message.Content.Position = 0;
                    Mime.Parse(message.Content).ToFile(path);

                    System.Diagnostics.Process.Start(path);
                }
            }
        }

        /// <summary>
        /// Asks the user for a target file in a save dialog that suggests message.mime.txt. The
        /// parsed MIME content is written only after OK with a non-empty file name, so cancelling
        /// writes nothing.
        /// </summary>
        protected void SaveMIME(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                var message = mess as IProcessingQueueItem;

                var saveFileDialog = new SaveFileDialog()
                {
                    DefaultExt = ".txt",
                    Filter = "Сообщение (.txt)|*.txt",
                    FileName = "message.mime.txt"
                };

                if (saveFileDialog.ShowDialog() == DialogResult.OK && 
                    !string.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    var path = saveFileDialog.FileName;

                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                    {
                        // The content is rewound for the same reason as in OpenMIME.
                        message.Content.Position = 0;
                        Mime.Parse(message.Content).ToFile(path);
                    }
                }
            }
        }
    }
}
