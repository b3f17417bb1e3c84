/*
 * Serves requests for the custom "resources" scheme: it removes the scheme prefix from the request
 * URL, asks the injected factory for a resolver for the remaining name, and returns that
 * resolver's stream as the response.
 */
using System;
using System.IO;
using CefSharp;
using LANBEREL.HtmlFormRenderingCore.ResourceResolve;

namespace LANBEREL.HtmlFormRenderingCore.Cef
{
    internal class CefSchemeHandler : ISchemeHandler
    {
        protected readonly IResourceResolverFactory _resourceResolverFactory;

        public CefSchemeHandler(IResourceResolverFactory resourceResolverFactory)
        {
            _resourceResolverFactory = resourceResolverFactory;
        }
        
        public bool ProcessRequest(IRequest request, ref string mimeType, ref Stream stream)
        {
            var uri = new Uri(request.Url);

            var resourceName = uri.OriginalString.Replace("resources://", "");

            var resolver = _resourceResolverFactory.GetResolver(resourceName);

            stream = resolver.GetResourceContent(resourceName);

            return true;
        }
    }
}
