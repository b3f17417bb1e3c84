/*
 * Lets JavaScript read and write application settings by name, passing each call straight to the
 * settings service.
 */
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    /// <summary>
    /// Делегат для работы с настройками.
    /// </summary>
    internal class SettingsJsProxy : ISettingsJsProxy
    {
        protected IApplicationSettingsService _settingService;

        public SettingsJsProxy(IApplicationSettingsService settingsService)
        {
            _settingService = settingsService;
        }

        public bool GetSettings(string name)
        {
            // The type argument is fixed to bool, so only boolean settings can be read this way.
            return _settingService.GetSetting<bool>(name);
        }

        public void SetSettings(string name, bool value)
        {
            _settingService.SaveSetting(name, value);
        }
    }
}
