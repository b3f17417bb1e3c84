/*
 * Lets scripts run a host action by name with one string argument and get a string back.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface IExternalActionsJsProxy
    {
        string Run(string actionName, string param);
    }
}
