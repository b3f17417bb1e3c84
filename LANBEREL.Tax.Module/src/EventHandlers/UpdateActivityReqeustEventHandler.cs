/*
 * Turns an update request into the matching update activities and appends them to the request's
 * own list. The request name selects the activities from the tax activity set, each built with the
 * request's update mode. A name with no case here adds nothing.
 */
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Prism;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Tax.Module.EventHandlers
{
    public class UpdateActivityReqeustEventHandler : IPracticesEventHandler<UpdateActivityReqeustEventArgs>
    {
        private ITaxSettingsService _settingsService;
        private ITaxActivitiesSet _taxActivities;
        public UpdateActivityReqeustEventHandler(ITaxSettingsService settingsService,
            ITaxActivitiesSet taxActivities)
        {
            _settingsService = settingsService;
            _taxActivities = taxActivities;
        }

        public void Handle(UpdateActivityReqeustEventArgs parameter)
        {
            List<IUpdateActivity> updateActivities = new List<IUpdateActivity>();
            // The template folder and its cache.xml path are built before the switch, so they are
            // computed for every request, though only the template update uses them.
            string tempateFolderPath = _settingsService.PrintTemplatesDirectoryPath;
            string cachePath = Path.Combine(tempateFolderPath, "cache.xml");
            switch (parameter.RequestName)
            {
                case UpdateRequestNames.UpdatePostServer:
                    updateActivities.Add(_taxActivities.GetUpdatePostServerActivity(parameter.UpdateMode));
                    break;
                case UpdateRequestNames.Update:
                    updateActivities.Add(_taxActivities.GetUpdateCertificatesActivity(parameter.UpdateMode));
                    // The general update always adds the certificate activity and adds the
                    // tax-department activity only when the inf:IsCERepMode setting is true,
                    // giving one or two activities.
                    if (_settingsService.GetSetting<bool>("inf:IsCERepMode"))
                    {
                        updateActivities.Add(_taxActivities.GetUpdateTaxDepartmentsActivity(parameter.UpdateMode));
                    }

                    break;
                case UpdateRequestNames.UpdateTemplates:
                    updateActivities.Add(_taxActivities.GetUpdateTemplatesActivity(parameter.UpdateMode,
                        tempateFolderPath, cachePath));
                    break;
                case UpdateRequestNames.UpdateSono:
                    updateActivities.Add(_taxActivities.GetUpdateSonoActivity(parameter.UpdateMode));
                    break;
            }
            // Activities are collected locally and appended at the end, so anything already in the
            // request's list stays ahead of them.
            parameter.UpdateActivities.AddRange(updateActivities);
        }
    }
}
