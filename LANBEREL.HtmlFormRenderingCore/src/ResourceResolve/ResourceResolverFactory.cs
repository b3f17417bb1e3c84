/*
 * Chooses a resolver by file extension, compared case-insensitively: ".css" gets theme
 * substitution, ".svg" gets PNG rasterization, and any other name is passed through unchanged.
 */
using LANBEREL.Utility.Services;

namespace LANBEREL.HtmlFormRenderingCore.ResourceResolve
{
    /// <summary>
    /// Фабрика разрешателей ресурсов
    /// </summary>
    class ResourceResolverFactory : IResourceResolverFactory
    {
        private readonly IResourceService _resourceService;

        public ResourceResolverFactory(IResourceService resourceService)
        {
            _resourceService = resourceService;
        }

        /// <summary>
        /// A new resolver is created on each call. For example, "main.CSS" matches the first
        /// branch. A null name throws at ToLower().
        /// </summary>
        public IResourceResolver GetResolver(string resourceName)
        {
            if (resourceName.ToLower().EndsWith(".css")) 
            {
                return new CssResourceResolver(_resourceService);
            }
            if (resourceName.ToLower().EndsWith(".svg"))
            {
                return new SvgResourceResolver(_resourceService);
            }

            return new SimpleResourceResolver(_resourceService);
        }
    }
}
