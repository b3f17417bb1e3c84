/*
 * Returns an embedded resource from this assembly, found by resourceName, without any
 * transformation. The caller owns the returned stream and disposes it.
 */
using System.IO;
using System.Reflection;
using LANBEREL.Utility.Services;

namespace LANBEREL.HtmlFormRenderingCore.ResourceResolve
{
    /// <summary>
    /// Разреватель ресурсов
    /// </summary>
    class SimpleResourceResolver : IResourceResolver
    {
        private readonly IResourceService _resourceService;

        public SimpleResourceResolver(IResourceService resourceService)
        {
            _resourceService = resourceService;
        }

        public Stream GetResourceContent(string resourceName)
        {
            return _resourceService.GetResourceContentByEndingName(Assembly.GetExecutingAssembly(), resourceName);
        }
    }
}
