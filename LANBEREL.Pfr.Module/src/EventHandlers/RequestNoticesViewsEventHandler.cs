/*
 * Adds a notice view about SZV-TD requests when the showing setting is on and at least one
 * available PFR connection has no ETC connection. The setting is read first, and connections are
 * enumerated only after that, in a read-only scope. The view comes from the injected factory at
 * the moment it is needed.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Utility.Prism;
using System;
using System.Windows;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Constants;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    /// <summary>
    /// Обработчик события RequestNoticesViewsEvent
    /// </summary>
    internal class RequestNoticesViewsEventHandler : IPracticesEventHandler<RequestNoticesViewsEventArg>
    {
        /// <summary>
        /// Создает новый класс RequestNoticesViewsEventHandler
        /// </summary>
        public RequestNoticesViewsEventHandler(IPfrDalFacade dalFacade, IPfrUoWService uowService, IPfrSettingsService settings, IEtcStatusService etcStatusService,
            Func<SzvTdNotifyView> sztTdNotifyViewFunc)
        {
            // A factory is stored rather than a view, so that a view is produced only when a
            // notice is actually added.
            _dalFacade = dalFacade;
            _uowService = uowService;
            _settings = settings;
            _etcStatusService = etcStatusService;
            _sztTdNotifyViewFunc = sztTdNotifyViewFunc;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter">Параметр события</param>
        public void Handle(RequestNoticesViewsEventArg parameter)
        {
            //Включено ли отображение сообщений об СЗВ ТД с подключиными ЕТС подразделениями
            if (_settings.GetSetting<bool>("inf:IsShowSzvTdRequestNotify"))
            {
                // No query runs when the setting is off, because the scope is opened only inside
                // the setting check.
                using (_uowService.GetReadonlyScope())
                {
                    foreach (var c in _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam() { IsAvailable = true }))
                    {
                        // The first available connection without ETC is enough: one view is added
                        // and the loop breaks, so several such connections still give a single
                        // notice.
                        if (!_etcStatusService.HasConnectEtc(c))
                        {
                            parameter.AddView(_sztTdNotifyViewFunc());
                            break;
                        }
                    }
                }
            }
        }
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrSettingsService _settings;
        private readonly IEtcStatusService _etcStatusService;
        private readonly Func<SzvTdNotifyView> _sztTdNotifyViewFunc;
    }
}
