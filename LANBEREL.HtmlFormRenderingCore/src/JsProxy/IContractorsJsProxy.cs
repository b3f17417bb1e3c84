/*
 * Gives page scripts the full contractor list as a single string.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface IContractorsJsProxy
    {
        string GetAllContractors();
    }
}
