/*
 * Gathers FSGS processing-queue items for the shared message list and gives each one the actions
 * the list can run on it. Handle answers only when no module or the FSGS module is asked for. It
 * turns the requested message state into a queue filter, chooses the related connections, and
 * wraps each matching item in a MessageInfo with a reprocess activity. The Hide, Remove, OpenMIME
 * and SaveMIME callbacks take an object, act only when it is an IProcessingQueueItem, and each
 * opens its own unit-of-work scope. Hide and Remove both lower the error counter, and Remove
 * checks the Hide status so a hidden item is not counted off twice.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events.Args;
using ModuleType = LANBEREL.Repository.Enums.ModuleType;
using TORDALOR.Net.MIME;


namespace LANBEREL.Fsgs.Module.EventHandlers
{
    class GetErrorMessagesHandler : IPracticesEventHandler<GetMessagesEventArg>
    {
        protected IFsgsUoWService _uowService;
        protected IFsgsDalFacade _dalFacade;
        protected IFsgsActivitiesSet _fsgsActivities;
        /// <summary>
        /// Holds the counters that Hide and Remove decrement after their changes are committed.
        /// </summary>
        protected LogicLayer.ReportingStatistic.IFsgsReportingStatisticRepository _reportingStatistic;

        public GetErrorMessagesHandler(IFsgsActivitiesSet fsgsActivities, IFsgsUoWService uoWService, IFsgsDalFacade dalFacade, LogicLayer.ReportingStatistic.IFsgsReportingStatisticRepository reportingStatistic)
        {
            _uowService = uoWService;
            _dalFacade = dalFacade;
            _fsgsActivities = fsgsActivities;
            _reportingStatistic = reportingStatistic;
        }


        #region Implementation of IPracticesEventHandler<GetMessagesEventArg>

        public void Handle(GetMessagesEventArg arg)
        {
            // A null Module means the request covers every module, so FSGS answers too; a request
            // for another module gets nothing added.
            if (!arg.Module.HasValue || arg.Module == ModuleType.Fsgs)
            {
                using (_uowService.GetScope())
                {
                    FsgsConnectionQueryParam connectionParam = new FsgsConnectionQueryParam();
                    FsgsProcessingItemQueryParam param = new FsgsProcessingItemQueryParam();
                    // Exactly one of the three state flags is set per request; any other
                    // ShowStateMessages value throws ArgumentException before any query runs.
                    switch (arg.ShowStateMessages)
                    {
                        case ShowStateMessagesEnum.ShowHidden:
                            param.Hidden = true;
                            break;
                        case ShowStateMessagesEnum.ShowError:
                            param.Errors = true;
                            break;
                        case ShowStateMessagesEnum.ShowNotProcessed:
                            param.NotProcessed = true;
                            break;
                        default:
                            throw new ArgumentException("ShowStateMessages содержит необрабатываемый тип!");
                    }
                    // Connections are chosen in this order: explicit identifiers first, then the
                    // company's connections, then all available connections of non-archive
                    // companies. An empty but non-null identifier list is still used as it stands.
                    if (arg.ConnectionsIdentifiers != null)
                    {
                        param.RelatedConnectionsIdentifiers = arg.ConnectionsIdentifiers.ToList();
                    }
                    else if (arg.Company != null)
                    {
                        connectionParam.CompanyIdentifiers = new[] { arg.Company.Identifier };
                        // Company connections are taken regardless of their availability flag,
                        // unlike the fallback branch below.
                        List<IConnection> connectionList = _dalFacade.Repositories.ConnectionRepository.Query(connectionParam).ToList();
                        param.RelatedConnectionsIdentifiers = connectionList.Select(c => c.Identifier.ToString()).ToList();
                    }
                    else
                    {
                        connectionParam.ForArchiveCompany = false;
                        connectionParam.IsAvailable = true;
                        IEnumerable<IConnection> connections = _dalFacade.Repositories.ConnectionRepository.Query(connectionParam);
                        // The queue filter takes connection identifiers as strings, so each one is
                        // converted.
                        param.RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList();
                    }
                    // Enumeration happens inside the scope, so reading message.Connection.Company
                    // below takes place while the unit of work is open.
                    var messages = _dalFacade.Repositories.ProcessingItemRepository.Query(param);
                    foreach (IProcessingQueueItem message in messages)
                    {
                        IMessageInfo info = new MessageInfo(message.Note, message.Date, message.Subject, ModuleType.Fsgs, message.Connection.Company);
                        info.ReprocessActivity = GetReprocessActivity(message);
                        info.SetOriginalMessage(message);
                        // Each callback opens its own scope when it runs, since this one is
                        // disposed once Handle returns.
                        info.SetAction(ErrorMessageAction.Remove, Remove);
                        info.SetAction(ErrorMessageAction.OpenMime, OpenMIME);
                        info.SetAction(ErrorMessageAction.SaveMime, SaveMIME);
                        info.SetAction(ErrorMessageAction.Hide, Hide);

                        arg.Messages.Add(info);
                    }
                }
            }
        }


        /// <summary>
        /// Delegates to the activities set, which builds the mail-processing activity offered for
        /// reprocessing this item.
        /// </summary>
        private IActivity GetReprocessActivity(IProcessingQueueItem message)
        {            
            return _fsgsActivities.GetProcessMailActivity(message);
        }

        #endregion

        /// <summary>
        /// Marks the item hidden, saves and commits it, then lowers the connection's error counter.
        /// The counter change comes after the scope closes, so a save or commit that throws leaves
        /// the counter untouched.
        /// </summary>
        private void Hide(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                IProcessingQueueItem message = mess as IProcessingQueueItem;
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    //изменить статус на сообщение скрыто в обработке
                    message.Status = ProcessingQueueItemStatus.Hide;
                    _dalFacade.Repositories.ProcessingItemRepository.Save(message);                    
                    scope.Commit();
                }
                _reportingStatistic.DecrementCounter(message.Connection, LogicLayer.Enums.CounterType.Error);
            }
        }

        /// <summary>
        /// Deletes the queue item, then lowers the same processing-error counter as hiding does,
        /// unless the item was hidden and so already taken off the counter.
        /// </summary>
        private void Remove(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                IProcessingQueueItem message = mess as IProcessingQueueItem;
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    _dalFacade.Repositories.ProcessingItemRepository.Delete(message);
                    scope.Commit();
                }
                // Status is read from the in-memory item after deletion. A hidden item was already
                // counted off by Hide, so decrementing again would lower the counter twice.
                if (message.Status != ProcessingQueueItemStatus.Hide)
                    _reportingStatistic.DecrementCounter(message.Connection, LogicLayer.Enums.CounterType.Error);
            }
        }

        /// <summary>
        /// Reloads the item with its content, parses it as MIME, writes it to a new file in the
        /// temp folder and opens that file with the shell's default program for .txt files.
        /// </summary>
        private void OpenMIME(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                IProcessingQueueItem message = mess as IProcessingQueueItem;
                using (IUnitOfWorkScope scope = _uowService.GetScope())
                {
                    message = _dalFacade.Repositories.ProcessingItemRepository.Reload(message,
                        _dalFacade.Includes.ProcessingQueueItemIncludesSet.LoadContent);


                    // A fresh GUID in N format (32 hex digits, no dashes) keeps each opened
                    // message in its own file.
                    string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N").ToLower() + ".mime.txt");

                    // The content stream is rewound before parsing, so a stream read earlier still
                    // yields the whole message.
                    message.Content.Position = 0;
                    Mime.Parse(message.Content).ToFile(path);
                    Process.Start(path);
                }
            }
        }

        /// <summary>
        /// Asks the user for a target file first and only touches the database when the dialog is
        /// confirmed with a non-empty name. The content is then reloaded, rewound and written out
        /// as parsed MIME.
        /// </summary>
        private void SaveMIME(object mess)
        {
            if (mess is IProcessingQueueItem)
            {
                IProcessingQueueItem message = mess as IProcessingQueueItem;
                SaveFileDialog saveFileDialog = new SaveFileDialog
                                                                   {
                                                                       DefaultExt = ".txt",
                                                                       Filter = "Сообщение (.txt)|*.txt",
                                                                       FileName = "message.mime.txt"
                                                                   };
                // ShowDialog returns a nullable bool; only true counts as confirmation, and false
                // or null ends the method.
                bool? saveMime = saveFileDialog.ShowDialog();

                if (saveMime == true && !string.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    //имя файла на сохранение
                    string filePath = saveFileDialog.FileName;

                    using (IUnitOfWorkScope scope = _uowService.GetScope())
                    {
                        message = _dalFacade.Repositories.ProcessingItemRepository.Reload(message,
                            _dalFacade.Includes.ProcessingQueueItemIncludesSet.LoadContent);

                        //сохранить в файл
                        message.Content.Position = 0;
                        
                        Mime.Parse(message.Content).ToFile(filePath);
                    }
                }
            }
        }

    }
}
