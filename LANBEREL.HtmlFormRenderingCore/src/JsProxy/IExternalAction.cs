/*
 * A named host action that takes one string and returns one string; the external actions proxy is
 * built from these.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface IExternalAction
    {
        string Name { get; }
        string Run(string arg);
    }
}
