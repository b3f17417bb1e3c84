/*
 * Lets scripts read the opened document's XML as a string.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface IXmlJsProxy
    {
        string GetXml();
    }
}
