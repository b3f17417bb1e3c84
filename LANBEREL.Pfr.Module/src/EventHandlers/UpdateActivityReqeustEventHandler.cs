/*
 * Answers an update request event by building the update activities that match the request name
 * and appending them to the list carried by the event argument.
 */
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    /// <summary>
    /// Событие запроса на обновление
    /// </summary>
    public class UpdateActivityReqeustEventHandler : IPracticesEventHandler<UpdateActivityReqeustEventArgs>
    {
        /// <summary>
        /// Интерфейс сервиса предоставляющего глобальные настройки системы
        /// </summary>
        private IPfrSettingsService _settingsService;

        /// <summary>
        /// Интерфейс фабрики общих активностей ПФР
        /// </summary>
        private IPfrActivitiesSet _pfrActivities;

        public UpdateActivityReqeustEventHandler(IPfrSettingsService settingsService,
                                                 IPfrActivitiesSet pfrActivities)
        {
            _settingsService = settingsService;
            _pfrActivities = pfrActivities;
        }

        /// <summary>
        /// Обработчик событий запроса на обновление
        /// </summary>
        /// <param name="parameter">Параметры события запроса на обновление</param>
        public void Handle(UpdateActivityReqeustEventArgs parameter)
        {
            var activityList = new List<IUpdateActivity>();

            // Only PfrAbonents and PostServerSettings are handled; any other request name leaves
            // the event's list unchanged.
            switch (parameter.RequestName)
            {
                case UpdateRequestNames.PfrAbonents:
                    {
                        // For PfrAbonents, two activities are added in this order, connections
                        // first and departments second, both built with the event's UpdateMode.
                        activityList.Add(_pfrActivities.GetUpdateAllConnectionsActivity(parameter.UpdateMode));
                        activityList.Add(_pfrActivities.GetUpdateDepartmentsActivity(parameter.UpdateMode));
                        break;
                    }
                case UpdateRequestNames.PostServerSettings:
                    {
                        activityList.Add(_pfrActivities.GetUpdatePostServerSettingsActivity(parameter.UpdateMode));
                        break;
                    }
            }
            // Appends to the list the caller supplied rather than replacing it, so any entries
            // already in that list stay in place, ahead of the new ones.
            parameter.UpdateActivities.AddRange(activityList);
        }
    }
}
