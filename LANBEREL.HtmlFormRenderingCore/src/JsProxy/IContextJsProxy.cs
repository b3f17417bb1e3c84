/*
 * Lets page scripts read the form mode as a string and report whether the structure is shown.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface IContextJsProxy
    {
        string GetMode();

        void SetShowingStructure(bool isShow);
    }
}
