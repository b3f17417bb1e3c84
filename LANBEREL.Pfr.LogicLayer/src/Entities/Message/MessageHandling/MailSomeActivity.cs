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
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pfr.Repository;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    /// <summary>
    /// Действие по обработки входящей почты
    /// </summary>
    public sealed class MailSomeActivity : Activity
    {
        private IPfrDalFacade _dalFacade;
        private IMessageHandleService _messageHandleService;
        private IPfrUoWService _uowService;
        private IActivity _serverSettingsCertActivities;
        //Входные данные
        private IEnumerable<IProcessingQueueItem> _items;                           // Обрабатываемые сообщения
        //Выходные данные
        private int _errorsCount;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="items">Обрабатываемые сообщения</param>
        /// <param name="dalFacade">DAL Facade</param>
        public MailSomeActivity(IEnumerable<IProcessingQueueItem> items, IPfrDalFacade dalFacade, IMessageHandleService messagehandleService, IPfrUoWService uowService, IActivity serverSettingsCertActivities)
        {
            _messageHandleService = messagehandleService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _serverSettingsCertActivities = serverSettingsCertActivities;

            _items = items;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // An empty batch only reports that there is nothing to do and returns early, so no
            // error handler is subscribed.
            if(_items.Count() == 0)
            {
                progress.ReportProgress(Text.NoneMessagesForHandling);
                return;
            }

            progress.ReportProgress(Text.StartMessagesHandling);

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
                do
                {
                    try
                    {
                        handled = _messageHandleService.HandleProcessingItems(_items, null);
                        repeat = false;
                    }
                    catch (Repository.PFRException ex)
                    {
                        // The exception is rethrown with throw ex, which resets its stack trace.
                        if (repeat) throw ex;
                        _serverSettingsCertActivities.Run(progress);   // Обновление сертификата на стороне сервера - вызов и обработка ошибки
                        repeat = true;                                  // Повторная обработка пакетов
                    }
                } while (repeat);
            }
            catch(Exception ex)
            {
                // All failures, including the second certificate failure, end up here as a
                // progress error and are not rethrown.
                progress.ReportError(ex.Message);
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
                // Reports handled count against total items, e.g. 3 of 5. Runs even after an
                // error, so a failed run reports 0 of 5.
                progress.ReportProgress(
                    Text.SuccessfullyHandledMessages.SetParams(handled.Count(), _items.Count(), ""));
            }
        }
    }
}
