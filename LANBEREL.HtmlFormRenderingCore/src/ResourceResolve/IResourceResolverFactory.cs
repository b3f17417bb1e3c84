/*
 * Chooses a resolver for a resource name; the scheme handler asks it again on each request.
 */
namespace LANBEREL.HtmlFormRenderingCore.ResourceResolve
{
    public interface IResourceResolverFactory
    {
        IResourceResolver GetResolver(string resourceName);
    }
}
