/*
 * Supplies update activities for a named update request: the Pribevio certificate update or the
 * post-server update. Each activity is built for the request's update mode. The chosen activity
 * goes into a local list that is then appended to the argument's UpdateActivities.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandling
{
    /// <summary>
    /// Обработчик запроса на предоставление обновляющих активностей
    /// </summary>
    public class UpdateActivityReqeustEventHandler : IPracticesEventHandler<UpdateActivityReqeustEventArgs>
    {
        private readonly IPribevioSettingsService _settingsService;

        private readonly IPribevioActivitiesSet _pfrActivities;

        public UpdateActivityReqeustEventHandler(IPribevioSettingsService settingsService, IPribevioActivitiesSet pfrActivities)
        {
            _settingsService = settingsService;
            _pfrActivities = pfrActivities;
        }

        /// <summary>
        ///  Обрабатывает событие
        /// </summary>
        /// <param name="parameter"></param>
        public void Handle(UpdateActivityReqeustEventArgs parameter)
        {
            var addedActivities = new List<IUpdateActivity>();

            // Any other request name matches no case, and the switch has no default, so an empty
            // list is appended and UpdateActivities stays as it was.
            switch (parameter.RequestName)
            {
                case UpdateRequestNames.UpdatePribevioCertificate:
                    addedActivities.Add(_pfrActivities.GetUpdatePribevioCertificateActivity(parameter.UpdateMode));
                    break;
                case UpdateRequestNames.UpdatePostServer:
                    addedActivities.Add(_pfrActivities.GetUpdatePostServerActivity(parameter.UpdateMode));
                    break;
            }

            parameter.UpdateActivities.AddRange(addedActivities);
        }
    }
}
