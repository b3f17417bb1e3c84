/*
 * Lets scripts read and write named boolean settings.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface ISettingsJsProxy
    {
        bool GetSettings(string name);
        void SetSettings(string name, bool value);
    }
}
