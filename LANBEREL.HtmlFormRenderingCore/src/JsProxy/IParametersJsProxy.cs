/*
 * Lets scripts read one form parameter by name, returned as a string.
 */
using LANBEREL.FormInfrastructure.FormParams;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface IParametersJsProxy
    {
        string GetParameter(string name);
    }
}
