/*
 * Supplies the content stream for a resource name; CefSchemeHandler returns that stream as the
 * response body.
 */
using System.IO;

namespace LANBEREL.HtmlFormRenderingCore.ResourceResolve
{
    public interface IResourceResolver
    {
        Stream GetResourceContent(string resourceName);
    }
}
