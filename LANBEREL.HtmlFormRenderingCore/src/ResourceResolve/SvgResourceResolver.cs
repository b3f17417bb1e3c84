/*
 * Rasterizes an embedded SVG resource to PNG. The SVG is parsed with SvgDocument.Open and drawn to
 * a Bitmap, and the image is encoded as PNG into a MemoryStream. The caller receives PNG bytes
 * even though the resource name ends in ".svg".
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using Svg;

namespace LANBEREL.HtmlFormRenderingCore.ResourceResolve
{
    /// <summary>
    /// Разреватель ресурсов с расширением svg 
    /// </summary>
    class SvgResourceResolver : IResourceResolver
    {
        private readonly LANBEREL.Utility.Services.IResourceService _resourceService;

        public SvgResourceResolver(LANBEREL.Utility.Services.IResourceService resourceService)
        {
            _resourceService = resourceService;
        }
        public Stream GetResourceContent(string resourceName)
        {
            using (Stream rawStream = _resourceService.GetResourceContentByEndingName(Assembly.GetExecutingAssembly(),
                resourceName))
            {
                SvgDocument document = SvgDocument.Open<SvgDocument>(rawStream);
                // The bitmap and the source stream are disposed once the PNG has been written. The
                // memory stream stays open for the caller.
                using (Bitmap bitmap = document.Draw())
                {
                    MemoryStream memoryStream = new MemoryStream();
                    bitmap.Save(memoryStream, ImageFormat.Png);
                    // The stream is rewound so that the reader starts at the first PNG byte
                    // instead of at the end left by Save.
                    memoryStream.Position = 0;
                    return memoryStream;
                }
            }
        }
    }
}
