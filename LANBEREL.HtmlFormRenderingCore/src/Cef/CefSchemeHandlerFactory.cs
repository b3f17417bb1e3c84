/*
 * Gives CEF a new scheme handler on each Create call. Every handler shares the one resolver
 * factory received here, so all requests are resolved the same way.
 */
using CefSharp;
using LANBEREL.HtmlFormRenderingCore.ResourceResolve;

namespace LANBEREL.HtmlFormRenderingCore.Cef
{
    internal class CefSchemeHandlerFactory : ISchemeHandlerFactory
    {
        protected readonly IResourceResolverFactory _resourceResolverFactory;

        public CefSchemeHandlerFactory(IResourceResolverFactory resourceResolverFactory)
        {
            _resourceResolverFactory = resourceResolverFactory;
        }

        public ISchemeHandler Create()
        {
            return new CefSchemeHandler(_resourceResolverFactory);
        }
    }
}
