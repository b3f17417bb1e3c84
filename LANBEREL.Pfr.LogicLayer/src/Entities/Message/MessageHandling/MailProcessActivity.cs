using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.Utility;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Repository;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    /// <summary>
    /// Действие по обработки входящей почты
    /// </summary>
    internal sealed class MailProcessActivity : Activity
    {
        private IPfrDalFacade _dalFacade;
        private IMessageHandleService _messageHandleService;
        private IProgressReport _progress;
        private IActivity _serverSettingsCertActivities;
        //Внутренние данные
        private IConnection _connection;
        private int _errorsCount;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="connection">Соединение</param>
        /// <param name="dalFacade">DAL Facade</param>
        public MailProcessActivity(IConnection connection, IPfrDalFacade dalFacade, IMessageHandleService messagehandleService, IActivity serverSettingsCertActivities)
        {
            _messageHandleService = messagehandleService;
            _dalFacade = dalFacade;
            _connection = connection;
            _serverSettingsCertActivities = serverSettingsCertActivities;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // The progress report is stored before the first Log call, because Log writes through
            // it.
            _progress = progress;

            // Only New items of this connection are loaded. ToList fixes the list, so a retry
            // reprocesses the same items.
            var queryParams = new PfrProcessingItemQueryParam
                                  {
                                      RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() },
                                      Status = ProcessingStatus.New
                                  };
            var mailToProcess = _dalFacade.Repositories.ProcessingQueueItemRepository.Query(queryParams).ToList();
            Log(string.Format(Text.CountMailToProcess, mailToProcess.Count));

            Log(Text.StartMailProcess);

            // On an empty queue the method returns before subscribing to errors or writing
            // EndMailProcess.
            if (mailToProcess.Count() == 0)
            {
                return;
            }

            //Подписка на событие об возникшей ошибке
            _errorsCount = 0;
            // The handler is removed when the run ends, so the shared service reports each error
            // only to this run's progress and counter.
            EventHandler<HandleErrorEventArgs> onError = (sender, args) => { progress.ReportError(args.Exception); _errorsCount++; };
            _messageHandleService.ErrorEncounted += onError;

            IEnumerable<TransactionType> handled = Enumerable.Empty<TransactionType>();
            try
            {
                // Цикл для повторной обработки в случае устаревшего сертификата на стороне сервера
                var repeat = false;
                // At most two attempts: the certificate is refreshed after the first
                // Repository.PFRException, and a second one is rethrown to the outer catch.
                do
                {
                    try
                    {
                        handled = _messageHandleService.HandleProcessingItems(mailToProcess, null);
                        repeat = false;
                    }
                    catch (Repository.PFRException ex)
                    {
                        if (repeat) throw ex;
                        _serverSettingsCertActivities.Run(progress);   // Обновление сертификата на стороне сервера - вызов и обработка ошибки
                        repeat = true;                                  // Повторная обработка пакетов
                    }
                } while (repeat);

                // This is logged only when processing succeeds, because an exception skips it.
                Log(Text.EndMailProcess);
            }
            catch(Exception ex)
            {
                _progress.ReportError(ex.Message);
            }
            finally
            {
                _messageHandleService.ErrorEncounted -= onError;
                //Подбиваем итоги обработки
                if (handled.Any() || _errorsCount > 0)
                {
                    if (progress is IWithDetailsReport)
                        ((IWithDetailsReport)progress).AddDetails(new PfrReportDetailItem(handled, _errorsCount));
                }
            }
        }
        private void Log(string log)
        {
            _progress.ReportProgress(log);
        }
           
    }
}
