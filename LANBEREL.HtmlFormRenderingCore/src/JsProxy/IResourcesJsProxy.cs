/*
 * Lets scripts read a resource file's content by file name as a string.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface IResourcesJsProxy
    {
        string GetResourceContent(string fileName);
    }
}
